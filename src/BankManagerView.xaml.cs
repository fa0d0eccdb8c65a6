/*
 * Code-behind of BankManagerView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class BankManagerView
    {
        public BankManagerView()
        {
            InitializeComponent();
        }
    }
}
