/*
 * Multi-binding converter for a rating item's text color, read from a bool selected flag and an
 * int score among the bound values. A null values array gives transparent, and a selected item
 * gets white. Otherwise the score picks red for 6 or less, orange for 7 and 8, and green above 8.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class RatingItemTextColorValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// These are instance state kept across calls: a value missing from one call's array keeps
        /// the previous call's value. When several bools or ints arrive, the last one wins.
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
                    if (item is bool recived)
                        IsSelected = recived;

                    if (item is int received)
                        Value = received;
                }

                if (IsSelected)
                    return Color.FromHex("#FFFFFF");//qualitative color(white)

                // Same score bands as the border converter, so text and border colors match for
                // unselected items.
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
