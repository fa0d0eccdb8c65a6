/*
 * A pinyin search entry whose text is bound both ways to TextValue. Completing the entry runs
 * SearchCommand, and each edit is passed on through TextChanged with this view as sender.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>A search box: SearchCommand runs when the entry is completed.</summary>
    public class SearchView : ContentView
    {
        public static readonly BindableProperty SearchCommandProperty =
            BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(SearchView));

        public static readonly BindableProperty TextValueProperty =
            BindableProperty.Create(nameof(TextValue), typeof(string), typeof(SearchView), defaultBindingMode: BindingMode.TwoWay);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }

        public string TextValue { get => (string)GetValue(TextValueProperty); set => SetValue(TextValueProperty, value); }

        public SearchView()
        {
            var entry = new Entry { Placeholder = "拼音码" };
            // Binds to this view's own TextValue, which binds two-way by default, so typed text
            // reaches the bound model.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(TextValue), BindingMode.TwoWay, source: this));
            entry.TextChanged += (sender, e) => TextChanged?.Invoke(this, e);
            // The command gets TextValue as its parameter; with no command set, completing does
            // nothing.
            entry.Completed += (sender, e) => SearchCommand?.Execute(TextValue);
            Content = entry;
        }
    }
}
