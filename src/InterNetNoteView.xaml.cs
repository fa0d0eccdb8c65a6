/*
 * Code-behind of InterNetNoteView; its constructor only loads the XAML layout.
 */
namespace Stock
{
    public partial class InterNetNoteView
    {
        public InterNetNoteView()
        {
            InitializeComponent();
        }
    }
}
