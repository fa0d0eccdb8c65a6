/*
 * Code-behind of a page whose constructor only loads its XAML-defined layout.
 */
namespace Stock
{
    public partial class SetJiFenDuiXianView
    {
        public SetJiFenDuiXianView()
        {
            InitializeComponent();
        }
    }
}
