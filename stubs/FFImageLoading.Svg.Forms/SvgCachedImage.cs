// Stand-in for FFImageLoading.Svg.Forms: the SVG image view and the image source that reads an SVG embedded in an
// assembly. The SVG is not rasterised; its bytes are what the source hands out.
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }

    public class SvgImageSource : StreamImageSource
    {
        /// <summary>The embedded resource's name, for the host's screen to name the image by.</summary>
        public string Resource { get; private set; }

        /// <summary>Source over the embedded resource <paramref name="resource"/> of <paramref name="assembly"/>;
        /// a resource that is not there gives an empty source (nothing is drawn).</summary>
        public static new SvgImageSource FromResource(string resource, Assembly assembly)
        {
            var source = new SvgImageSource { Resource = resource };
            if (assembly.GetManifestResourceInfo(resource) != null)
                source.Stream = _ => Task.FromResult<Stream>(assembly.GetManifestResourceStream(resource));
            return source;
        }
    }
}
