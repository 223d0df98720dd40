/*
 * Binding converter that title-cases text using Spanish (Colombia) casing rules; a DateTime is
 * first formatted as month, day and year. Null gives an empty string, and ConvertBack returns its
 * input unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class CapitalizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string toReturn = string.Empty;

            if (value != null)
            {
                TextInfo textInfo = new CultureInfo("es-CO", false).TextInfo;

                if (value is DateTime)
                {
                    // The backslash makes 'd' literal and 'e' is not a specifier, so 'de' appears
                    // as text. The month name follows the current culture, since no culture is
                    // passed.
                    toReturn = ((DateTime)value).ToString("MMMM dd \\de yyyy");
                    // Lowers the connector 'De' that ToTitleCase capitalized.
                    toReturn = textInfo.ToTitleCase(toReturn.ToLower())
                        .Replace("De", "de");
                }
                else
                {
                    // Any value that is not a DateTime is cast straight to string.
                    toReturn = (string)value;
                    toReturn = textInfo.ToTitleCase(toReturn.ToLower());
                }
            }

            return toReturn;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
