using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>
    /// Base of every view model: change notification, the title, the title bar of the page that
    /// shows it, messages to the user, and closing the page or dialog that shows it.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised once the page or dialog showing this view model has closed.</summary>
        public event Action<object> Event_CloseWindow;

        /// <summary>Closes the page or dialog showing this view model; set by whoever shows it.</summary>
        internal Func<Task> 关闭;

        private string _Title;
        public string Title { get => _Title; set { _Title = value; OnPropertyChanged(); } }

        public TopTitleButtonView TitleView { get; set; }

        public ICommand ClosingWindows_Command => new Command(async () =>
        {
            if (!OnEvent_关闭页()) return;
            if (关闭 != null) await 关闭();
            Event_CloseWindow?.Invoke(this);
        });

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void InitializeAsync(object navigationData)
        {
        }

        /// <summary>Asked before the page or dialog closes; false keeps it open.</summary>
        public virtual bool OnEvent_关闭页()
        {
            return true;
        }

        public void Toast(string message)
        {
            Application.Current.MainPage.DisplayAlert("提示", message, "确定");
        }
    }
}
