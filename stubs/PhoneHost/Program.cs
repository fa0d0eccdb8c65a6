// Stand-in for the phone that hosts Stock: Xamarin.Forms core with a plain IPlatformServices in
// place of the Android platform. Alerts and opened addresses (a dialled tel: number too) are
// printed; nothing is drawn. Main starts App and prints the texts of the page on screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    public class HostPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new HostTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => Console.WriteLine("打开: " + uri);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() { }
    }

    /// <summary>No display refresh: SystemEnabled false makes animations end at once.</summary>
    public class HostTicker : Ticker
    {
        public override bool SystemEnabled => false;
        protected override void EnableTimer() { }
        protected override void DisableTimer() { }
    }

    public class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public static class Program
    {
        static Program()
        {
            Device.PlatformServices = new HostPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Program), Page.AlertSignalName,
                (page, alert) => Console.WriteLine("提示: " + alert.Message));
        }

        /// <summary>Starts the app on the stand-in; its main page is shown, so its alerts come here.</summary>
        public static Stock.App Start()
        {
            var app = new Stock.App();
            app.MainPage.IsPlatformEnabled = true;
            return app;
        }

        public static void Main()
        {
            var app = Start();
            Print(app.MainPage.Navigation.NavigationStack.Last());
        }

        private static void Print(Element element)
        {
            var text = (element as Page)?.Title ?? (element as Label)?.Text ?? (element as Button)?.Text;
            if (!string.IsNullOrEmpty(text)) Console.WriteLine(text);
            foreach (var child in ((IElementController)element).LogicalChildren) Print(child);
        }
    }
}
