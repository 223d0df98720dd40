/*
 * Maps a product type value to an embedded SVG image source. The bulk GRANEL type gets the granel
 * done-icon, and any other non-null value gets the generic done-icon. Both sides are lowercased
 * before comparing, so "granel" and "GRANEL" both match. A null value returns null, so the image
 * shows nothing.
 */
using System;
using System.Globalization;
using Common.Cemento.Enum;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;
using System.Reflection;

namespace LibraryShared.Cement.Classes.Converters
{
    /// <summary>
    /// <see cref="IValueConverter"/>
    /// </summary>
    public class GreenCementTypeConverter : IValueConverter
    {
        /// <summary>
        /// <see cref="IValueConverter.Convert"/>
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This default stays in use unless the GRANEL check below replaces it.
            string resource = "LibraryShared.Resources.Images.Cement.select-product-done.svg";

            if (value == null)
            {
                return null;
            }

            if (value.ToString().ToLower().Equals(ProductTypeEnum.GRANEL.Name.ToLower()))
            {
                resource = $"LibraryShared.Resources.Images.Cement.granel-product-done.svg";
            }

            // The resource is looked up in the assembly that contains ImageResourceExtension, so
            // both resource names must exist as embedded resources in that assembly.
            return SvgImageSource.FromResource(resource,typeof(ImageResourceExtension).GetTypeInfo().Assembly);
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
