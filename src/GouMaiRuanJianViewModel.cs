/*
 * Exposes commands that dial a fixed phone number or open fixed web addresses; each address goes
 * through OpenBrowser, which returns without acting on iOS and elsewhere navigates to the web view
 * page model.
 */
using System;
using System.Windows.Input;
using Business;
using Business.Model;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    public class GouMaiRuanJianViewModel : ViewModelBase
    {
        /// <summary>
        /// Each read of these properties builds a new Command, and the string parameter is ignored.
        /// </summary>
        public ICommand OpenPhone_Command { get => new Command<string>(async msg => Service_硬件访问.PlacePhoneCall("4001234567")); }
        public ICommand SaleQQ_Command { get => new Command<string>(  msg => OpenBrowser("http://wpa.qq.com/msgrd?v=3&uin=10000001&site=%E5%9C%A8%E7%BA%BF%E5%AE%A2%E6%9C%8D&menu=yes"   )); }
        public ICommand TaoBaoWeb_Command { get => new Command<string>(msg => OpenBrowser("https://shop.example/")); }
        public ICommand GuanFangWeb_Command { get => new Command<string>(msg => OpenBrowser("http://www.vendor.example/")); }

        public async void OpenBrowser(string uri)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                return;
            }

            // Hands the address, together with the web view page model type, to the navigation
            // service.
            await Service_界面跳转.ShowWindows(typeof(MyWebViewPageViewModel), uri, false, "");
        }
    }
}
