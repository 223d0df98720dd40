/*
 * Multi-binding converter for a rating item's border color, read from a bool selected flag and an
 * int score among the bound values. It returns transparent when values is null or the item is
 * selected. Otherwise the score picks red for 6 or less, orange for 7 and 8, and green above 8.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LibraryShared.Classes.Converters
{
    public class RatingItemBorderColorValueConverter : IMultiValueConverter
    {
        /// <summary>
        /// These are instance state kept across calls: if a call's values lack a bool or an int,
        /// the previous call's value is used. When several arrive, the last one wins.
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
                    return Color.Transparent;

                // Bands are checked lowest first, so a score of 7 fails this test and becomes
                // orange.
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
