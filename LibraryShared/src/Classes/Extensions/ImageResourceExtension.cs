/*
 * XAML markup extensions that turn a bare image name into an embedded-resource image source. SVG
 * images load through FFImageLoading and PNG images through Xamarin.Forms. Source is the content
 * property, so the name can be given positionally.
 */
using FFImageLoading.Svg.Forms;
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Classes.Extensions
{
    [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }
        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
                return null;

            // The resource id is '<this assembly's name>.Resources.Images.<Source>.svg', so the
            // file must be embedded under Resources/Images here.
            var source = $"{Assembly.GetExecutingAssembly().GetName().Name}.Resources.Images.{Source}.svg";
            return SvgImageSource.FromResource(source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);
        }
    }

    [ContentProperty("Source")]
    public class PngResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
                return null;

            // Same resource path as the SVG extension, but with the .png suffix.
            var source = $"{Assembly.GetExecutingAssembly().GetName().Name}.Resources.Images.{Source}.png";

            return ImageSource.FromResource(source, typeof(ImageResourceExtension).GetTypeInfo().Assembly);

        }
    }
}
