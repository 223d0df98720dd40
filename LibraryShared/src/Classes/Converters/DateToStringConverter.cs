using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    /// <summary>
    /// Shows a date as dd/MM/yyyy.
    /// </summary>
    public class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (value as DateTime?)?.ToString("dd/MM/yyyy");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
