/*
 * Code-behind of EditSetJiFenDuiXianView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class EditSetJiFenDuiXianView
    {
        public EditSetJiFenDuiXianView()
        {
            InitializeComponent();
        }
    }
}
