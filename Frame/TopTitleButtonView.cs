/*
 * A title bar: a blue strip with a centred title above a dialog host that shows only while
 * IsShowDialog is true. Service_界面跳转.ShowDialog fills the host and sets the flag, and the 关闭
 * delegate it installs clears both.
 */
using System.Collections;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>
    /// The title bar of a page; while IsShowDialog is true it also shows the dialog view that
    /// Service_界面跳转.ShowDialog put into it.
    /// </summary>
    public class TopTitleButtonView : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(TopTitleButtonView));

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(TopTitleButtonView));

        public static readonly BindableProperty IsShowDialogProperty =
            BindableProperty.Create(nameof(IsShowDialog), typeof(bool), typeof(TopTitleButtonView), false);

        public static readonly BindableProperty IsShowQueryProperty =
            BindableProperty.Create(nameof(IsShowQuery), typeof(bool), typeof(TopTitleButtonView), false);

        /// <summary>
        /// Internal, so only code in this assembly, here Service_界面跳转, puts dialog views into it;
        /// it fills the remaining height.
        /// </summary>
        internal readonly ContentView DialogHost = new ContentView { BackgroundColor = Color.White, VerticalOptions = LayoutOptions.FillAndExpand };

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public bool IsShowDialog { get => (bool)GetValue(IsShowDialogProperty); set => SetValue(IsShowDialogProperty, value); }

        public bool IsShowQuery { get => (bool)GetValue(IsShowQueryProperty); set => SetValue(IsShowQueryProperty, value); }

        public TopTitleButtonView()
        {
            var title = new Label { TextColor = Color.White, FontSize = 17, HeightRequest = 40, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            // The host's visibility follows IsShowDialog, so setting the flag alone shows or hides
            // the dialog.
            DialogHost.SetBinding(IsVisibleProperty, new Binding(nameof(IsShowDialog), source: this));
            // Title first, host below, with no spacing between them.
            Content = new StackLayout { Spacing = 0, BackgroundColor = Color.FromHex("#1E90FF"), Children = { title, DialogHost } };
        }
    }
}
