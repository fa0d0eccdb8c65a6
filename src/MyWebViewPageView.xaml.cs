/*
 * Code-behind of MyWebViewPageView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class MyWebViewPageView
    {
        public MyWebViewPageView()
        {
            InitializeComponent();
        }
    }
}
