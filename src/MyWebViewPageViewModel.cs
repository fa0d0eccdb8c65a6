using Frame;

namespace Stock
{
    /// <summary>Shows the web page at the address it is given.</summary>
    public class MyWebViewPageViewModel : ViewModelBase
    {
        private string _Url;

        public string Url { get => _Url; set { _Url = value; OnPropertyChanged(); } }

        public override void InitializeAsync(object navigationData)
        {
            Url = (string)navigationData;
        }
    }
}
