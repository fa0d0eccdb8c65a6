/*
 * Pairs a view model type with the view named after it, binds them and sets the title. It then
 * hands the model its data through InitializeAsync and either pushes the view as a page or puts it
 * in a title bar's dialog host. A BaseContentPage installs its own 关闭, while dialogs get one here
 * that hides the host.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>
    /// Opens a view model with its view, found by name: XxxViewModel is shown by XxxView of the
    /// same assembly, either as a page or as a dialog inside a page's title bar.
    /// </summary>
    public static class Service_界面跳转
    {
        public static async Task ShowWindows(Type viewModel, object data, bool 模态, string title)
        {
            var (model, view) = Create(viewModel, title);
            var page = (Page)view;
            model.TitleView = page.FindByName<TopTitleButtonView>("TopTitleBtnView");
            model.InitializeAsync(data);
            var navigation = Application.Current.MainPage.Navigation;
            await (模态 ? navigation.PushModalAsync(page) : navigation.PushAsync(page));
        }

        public static ViewModelBase ShowDialog(TopTitleButtonView titleView, Type viewModel, object data, string title)
        {
            var (model, view) = Create(viewModel, title);
            model.TitleView = titleView;
            // Set after Create bound the view, so it replaces any 关闭 set during binding.
            model.关闭 = () =>
            {
                titleView.IsShowDialog = false;
                titleView.DialogHost.Content = null;
                return Task.CompletedTask;
            };
            model.InitializeAsync(data);
            titleView.DialogHost.Content = (View)view;
            titleView.IsShowDialog = true;
            return model;
        }

        private static (ViewModelBase, BindableObject) Create(Type viewModel, string title)
        {
            var model = (ViewModelBase)Activator.CreateInstance(viewModel);
            // Drops the trailing "Model": Stock.EditBankViewModel gives Stock.EditBankView.
            // GetType with true throws when no such type exists.
            var viewName = viewModel.FullName.Substring(0, viewModel.FullName.Length - "Model".Length);
            var view = (BindableObject)Activator.CreateInstance(viewModel.Assembly.GetType(viewName, true));
            model.Title = title;
            view.BindingContext = model;
            return (model, view);
        }
    }
}
