/*
 * Code-behind of GouMaiRuanJianView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class GouMaiRuanJianView
    {
        public GouMaiRuanJianView()
        {
            InitializeComponent();
        }
    }
}
