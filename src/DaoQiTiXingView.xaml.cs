/*
 * Code-behind of DaoQiTiXingView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class DaoQiTiXingView
    {
        public DaoQiTiXingView()
        {
            InitializeComponent();
        }
    }
}
