/*
 * Starts the app. It registers the colours and converters that XAML looks up by key and fills
 * global_Set before any business call can read it. It then builds a menu page whose buttons open
 * the screens. Most buttons go through Service_界面跳转.ShowWindows, but the two goods pages are built
 * and pushed directly.
 */
using System;
using System.Threading.Tasks;
using Business;
using Frame;
using Frame.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace Stock
{
    /// <summary>
    /// The start: the resources the pages look up, the settings of this machine and 账套, and a
    /// menu that opens each screen.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            Resources = new ResourceDictionary
            {
                { "BackGroudBlueColor", Color.FromHex("#1E90FF") },
                { "TransparentBackColor", Color.FromRgba(0, 0, 0, 0.4) },
                { "CheckedOrangeColor", Color.FromHex("#FF8C00") },
                { "converter_Decimal", new converter_Decimal() },
                { "boolToCountConverter", new boolToCountConverter() },
            };
            global_Set.Instance.benJiHao = "1";
            // Business calls open Stock.db3 in the Personal folder under this name.
            global_Set.Instance.NowDatabaseName = "Stock";
            global_Set.Instance.HardwareNumber = Environment.MachineName;

            var menu = new StackLayout { Padding = 10 };
            void Add(string text, Func<Task> open)
            {
                var button = new Button { Text = text };
                button.Clicked += async (sender, e) => await open();
                menu.Children.Add(button);
            }
            void Show(string text, Type viewModel, object data) => Add(text, () => Service_界面跳转.ShowWindows(viewModel, data, false, text));
            // The page must set a ViewModelBase as its BindingContext while it is built, or the
            // cast throws; the menu text becomes its title.
            void Push(string text, Func<Page> page) => Add(text, () =>
            {
                var goodsPage = page();
                ((ViewModelBase)goodsPage.BindingContext).Title = text;
                return MainPage.Navigation.PushAsync(goodsPage);
            });
            Show("关于", typeof(AboutViewModel), null);
            Show("银行管理", typeof(BankManagerViewModel), null);
            // The same view model is used twice; the JingYingFenLeiType passed as data picks
            // income or expense.
            Show("收入分类", typeof(JingYingFenLeiListViewModel), JingYingFenLeiType.收入);
            Show("支出分类", typeof(JingYingFenLeiListViewModel), JingYingFenLeiType.支出);
            Show("积分兑现设置", typeof(SetJiFenDuiXianViewModel), null);
            Show("购买软件", typeof(GouMaiRuanJianViewModel), null);
            Push("订单选择商品", () => new OrderSelectGoodsView());
            Push("票据选择商品", () => new PiaoOutSelectGoodsView());
            // Wrapped in a NavigationPage so PushAsync and PushModalAsync have a stack.
            MainPage = new NavigationPage(new ContentPage { Title = "Stock", Content = new ScrollView { Content = menu } });
        }
    }
}
