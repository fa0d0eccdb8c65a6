/*
 * A red × button for a list row that raises click with the row's Guid.
 */
using System;
using Xamarin.Forms;

namespace Frame
{
    /// <summary>A delete button for a list row: click hands on the row's Guid.</summary>
    public class ListViewDeleteBtn : ContentView
    {
        public static readonly BindableProperty GuidProperty =
            BindableProperty.Create(nameof(Guid), typeof(Guid), typeof(ListViewDeleteBtn), default(Guid));

        public event Action<Guid> click;

        public Guid Guid { get => (Guid)GetValue(GuidProperty); set => SetValue(GuidProperty, value); }

        public ListViewDeleteBtn()
        {
            var button = new Button { Text = "×", Padding = 0, TextColor = Color.Red, BackgroundColor = Color.Transparent };
            // Guid is read at click time, so the value bound at that moment is sent.
            button.Clicked += (sender, e) => click?.Invoke(Guid);
            Content = button;
        }
    }
}
