using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    /// <summary>
    /// Background of the "next" buttons: blue when enabled, gray when not.
    /// </summary>
    public class IsEnabledBluebuttonBackConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Application.Current.Resources[value is true ? "BlueColor" : "GrayColor"];

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
