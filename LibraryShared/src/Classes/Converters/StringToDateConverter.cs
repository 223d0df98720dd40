/*
 * Parses a bound string as a date using es-CO rules; null gives default(DateTime). ConvertBack
 * passes the value through unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class StringToDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            CultureInfo appCulture = new CultureInfo("es-CO");

            DateTime date = default(DateTime);

            if (value != null)
            {
                // DateTime.Parse throws FormatException for text it cannot read, and the cast
                // fails for non-string values.
                date = DateTime.Parse((string)value, appCulture);
            }

            return date;


        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;

        }
    }
}
