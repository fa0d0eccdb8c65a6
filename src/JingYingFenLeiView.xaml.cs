/*
 * Code-behind of JingYingFenLeiView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class JingYingFenLeiView
    {
        public JingYingFenLeiView()
        {
            InitializeComponent();
        }
    }
}
