/*
 * Turns a bound address string into a bool for bindings: true only when the string is non-empty
 * and differs from the localized invalid-address message in Messages, and false for null.
 * ConvertBack hands the value back unchanged.
 */
using System;
using System.Globalization;
using Common.Cemento.Resources;
using Xamarin.Forms;

namespace LibraryShared.Cement.Classes.Converters
{
    /// <summary>
    /// <see cref="IValueConverter"/>
    /// </summary>
    public class AddressFormatValidationConverter : IValueConverter
    {
        /// <summary>
        /// <see cref="IValueConverter.Convert"/>
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            // A non-string value makes the "as" cast give null, so the result is false. The
            // explicit (string) cast only runs after && has confirmed a non-empty string, so it
            // cannot throw here.
            return !string.IsNullOrEmpty(value as string) && (string)value != Messages.AddressNotValidMsg;
        }

        /// <summary>
        /// <see cref="IValueConverter.ConvertBack"/>
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
