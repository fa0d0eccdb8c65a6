/*
 * Code-behind of EditBankView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class EditBankView
    {
        public EditBankView()
        {
            InitializeComponent();
        }
    }
}
