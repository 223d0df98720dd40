/*
 * Appends ' min' to a bound value's text for display, e.g. 15 becomes '15 min'. Null, and values
 * whose text is empty, come back unchanged. ConvertBack is a passthrough.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class TruckIntervalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                if (value.ToString() is var empty && empty == "")
                {
                    return value;

                }
                else
                {
                    return value.ToString() + " min";

                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
