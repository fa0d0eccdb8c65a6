/*
 * Code-behind of IncomeOrPayView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class IncomeOrPayView
    {
        public IncomeOrPayView()
        {
            InitializeComponent();
        }
    }
}
