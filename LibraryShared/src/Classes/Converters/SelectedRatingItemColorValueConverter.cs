/*
 * Multi-binding converter for the fill color of a rating item. It colors only the selected item:
 * red for a score of 6 or less, orange for 7 and 8, green above 8. Unselected items and a null
 * values array get transparent.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class SelectedRatingItemColorValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// These are instance state kept across calls: a bool or int absent from one call's values
        /// keeps the prior call's value. The last of several wins.
        /// </summary>
        bool IsSelected { get; set; }
        int Value { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return Color.Transparent;
            }
            else
            {
                foreach (var item in values)
                {
                    if (item is bool)
                        IsSelected = (bool)item;

                    if (item is int)
                        Value = (int)item;
                }

                // The reverse of the border converter, which is transparent only when the item is
                // selected.
                if (!IsSelected)
                    return Color.Transparent;

                if (Value <= 6)
                {
                    return Color.FromHex("#CE0037"); //red
                }

                if (Value <= 8)
                {
                    return Color.FromHex("#EB6A26");//orange
                }

                return Color.FromHex("#279989");//green
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        => throw new NotImplementedException();
    }
}
