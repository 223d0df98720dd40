/*
 * Picks the product icon for a bound product type: the granel icon for the GRANEL type, the
 * generic product icon for any other non-null value, and null for null. ConvertBack returns the
 * value unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using Common.Cemento.Enum;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Cement.Classes.Converters
{
    /// <summary>
    /// <see cref="IValueConverter"/>
    /// </summary>
    public class ProductTypeConverter : IValueConverter
    {
        /// <summary>
        /// <see cref="IValueConverter.Convert"/>
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string resource = "LibraryShared.Resources.Images.Cement.product-icon.svg";

            if (value == null)
            {
                return null;
            }

            // Only the incoming value is upper-cased; GRANEL.Name is compared exactly as stored. A
            // match therefore needs Name's own text to equal the upper-cased value, and the
            // comparison is case-sensitive on that side.
            if (value.ToString().ToUpper().Equals(ProductTypeEnum.GRANEL.Name))
            {
                resource = $"LibraryShared.Resources.Images.Cement.product-icon-granel.svg";
            }

            // The image is loaded from the assembly that holds ImageResourceExtension, so the
            // resource names above must be embedded there.
            return SvgImageSource.FromResource(resource, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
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
