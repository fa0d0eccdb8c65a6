/*
 * Backs an about page: InitializeAsync copies values from global_Set.Instance into four bindable
 * string properties, with the version given as a literal, and each setter raises OnPropertyChanged
 * so bound views refresh. Until InitializeAsync runs, all four properties are null. The commands
 * either open InterNetNoteViewModel as a dialog through Service_界面跳转, place a phone call through
 * Service_硬件访问, or open a web page in the system-preferred browser.
 */
using System;
using System.Windows.Input;
using Frame;
using Xamarin.Forms;

namespace Stock
{
    public class AboutViewModel : ViewModelBase
    {
        private string _本机号;
        public string 本机号
        {
            get { return _本机号; }
            set
            {
                _本机号 = value;
                OnPropertyChanged("本机号");
            }
        }
        private string _客户端编号;
        public string 客户端编号
        {
            get { return _客户端编号; }
            set
            {
                _客户端编号 = value;
                OnPropertyChanged("客户端编号");
            }
        }
        private string _账套;
        public string 账套
        {
            get { return _账套; }
            set
            {
                _账套 = value;
                OnPropertyChanged("账套");
            }
        }
        private string _软件版本号;
        public string 软件版本号
        {
            get { return _软件版本号; }
            set
            {
                _软件版本号 = value;
                OnPropertyChanged("软件版本号");
            }
        }
        public override void InitializeAsync(object navigationData)
        {
            // The base initialization runs first, then each assignment below goes through its
            // setter and raises its own change notification.
            base.InitializeAsync(navigationData);
            本机号 = global_Set.Instance.benJiHao.ToString();
            账套 = global_Set.Instance.NowDatabaseName.ToString();
            客户端编号 = global_Set.Instance.HardwareNumber.ToString();
            软件版本号 = "3.69";
        }

        #region ☆☆☆拨打电话☆☆☆
        /// <summary>
        /// Each read of a command property builds a new Command, and none of these commands use
        /// their string parameter.
        /// </summary>
        public ICommand ShowDebugLog_Command
        {
            get
            {
                return new Command<string>(async (msg) =>
                    Service_界面跳转.ShowDialog(TitleView, typeof(InterNetNoteViewModel), null, ""));
            }
        }

        public ICommand OpenPhone售后热线1_Command
        {
            get
            {
                return new Command<string>(async (msg) =>
                {
                    Service_硬件访问.PlacePhoneCall("555-0101");
                });
            }
        }
        public ICommand OpenPhone售后热线2_Command
        {
            get
            {
                return new Command<string>(async (msg) =>
                {
                    Service_硬件访问.PlacePhoneCall("555-0102");
                });
            }
        }

        #endregion
        #region ☆☆☆网页☆☆☆
        public ICommand OpenWebView_Command
        {
            get
            {
                return new Command<string>((msg) => OpenBrowser(new Uri("http://m.vendor.example")));
            }
        }
        /// <summary>
        /// This is async void, so the command's lambda cannot await it and gets nothing back once
        /// the browser launch is started.
        /// </summary>
        public async void OpenBrowser(Uri uri)
        {
            await Xamarin.Essentials.Browser.OpenAsync(uri, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
        }

        #endregion
    }
}
