/*
 * Code-behind of JingYingFenLeiListView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class JingYingFenLeiListView
    {
        public JingYingFenLeiListView()
        {
            InitializeComponent();
        }
    }
}
