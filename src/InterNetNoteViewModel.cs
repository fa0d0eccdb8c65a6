/*
 * Fills a bindable note list from global_Set.Instance when initialized; assigning the list raises
 * a change notification so bound views refresh.
 */
using Frame;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Stock
{
    public class InterNetNoteViewModel : ViewModelBase
    {
        private ObservableCollection<InterNetNote> _InterNetNotes;
        public ObservableCollection<InterNetNote> InterNetNotes
        {
            get { return _InterNetNotes; }
            set
            {
                _InterNetNotes = value;
                // Bindings match this name string, so renaming the property without it leaves
                // views stale.
                OnPropertyChanged("InterNetNotes");
            }
        }
        public override void InitializeAsync(object navigationData)
        {
            // Copies the items into a new collection, so later changes to either list don't reach
            // the other.
            InterNetNotes = new ObservableCollection<InterNetNote>(global_Set.Instance.InterNetNotes);
        }
    }
}
