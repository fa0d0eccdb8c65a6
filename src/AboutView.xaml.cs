/*
 * Code-behind of AboutView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class AboutView
    {
        public AboutView()
        {
            InitializeComponent();
        }
    }
}
