/*
 * View model that shows text passed in at navigation and offers two commands: one places a phone
 * call to a fixed number, the other opens a fixed web page in the system-preferred browser.
 */
using Frame;
using System;

namespace Stock
{
    public class DaoQiTiXingViewModel : ViewModelBase
    {
        private string _显示文字;

        /// <summary>
        /// The setter raises change notification on every assignment, even an unchanged value.
        /// </summary>
        public string 显示文字 { get => _显示文字; set { _显示文字 = value; OnPropertyChanged(nameof(显示文字)); } }

        public System.Windows.Input.ICommand OpenPhone_Command
        {
            // Each read builds a new command object.
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    Service_硬件访问.PlacePhoneCall("4000000000");
                });
            }
        }

        public System.Windows.Input.ICommand LianXiKeFu_Command
        {
            get
            {
                return new Xamarin.Forms.Command(() =>
                {
                    OpenBrowser(new Uri("http://wpa.qq.com/msgrd?v=1&uin=10000&site=qq&menu=yes"));
                });
            }
        }

        public override void InitializeAsync(object navigationData)
        {
            // navigationData must be non-null, or ToString throws.
            显示文字 = navigationData.ToString();
        }


        /// <summary>
        /// Callers do not wait for the browser to open.
        /// </summary>
        public async void OpenBrowser(Uri uri)
        {
            await Xamarin.Essentials.Browser.OpenAsync(uri, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
        }
    }
}
