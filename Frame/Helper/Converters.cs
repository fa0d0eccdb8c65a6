/*
 * Two binding converters: one shows a decimal with at most a chosen number of decimals and parses
 * text back, the other turns a count into a flag.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Frame.Helper
{
    /// <summary>Decimal to text and back; the parameter gives the number of decimals shown.</summary>
    public class converter_Decimal : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No parameter means 2, so the format is "0.##": 1.5 shows as "1.5" and 2 as "2".
            var decimals = int.Parse(parameter?.ToString() ?? "2");
            return System.Convert.ToDecimal(value).ToString("0." + new string('#', decimals), culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text that doesn't parse returns Binding.DoNothing, leaving the source value as it
            // was.
            return decimal.TryParse(value as string, NumberStyles.Number, culture, out var number) ? number : Binding.DoNothing;
        }
    }

    /// <summary>True while the count is 0.</summary>
    public class boolToCountConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value) == 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
