using System.Linq;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>
    /// Page whose back button and close go through its view model's ClosingWindows_Command, so
    /// OnEvent_关闭页 runs on every close.
    /// </summary>
    public class BaseContentPage : ContentPage
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext is ViewModelBase viewModel)
            {
                viewModel.关闭 = () =>
                {
                    var navigation = Application.Current.MainPage.Navigation;
                    return navigation.ModalStack.Contains(this) ? navigation.PopModalAsync() : navigation.PopAsync();
                };
            }
        }

        protected override bool OnBackButtonPressed()
        {
            (BindingContext as ViewModelBase)?.ClosingWindows_Command.Execute(null);
            return true;
        }
    }
}
