using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    /// <summary>
    /// Shows the time of a date as hh:mm a. m./p. m. (es-CO).
    /// </summary>
    public class DateToTimeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => (value as DateTime?)?.ToString("hh:mm tt", new CultureInfo("es-CO"));

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
