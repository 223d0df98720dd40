// Stand-in for FFImageLoading.Forms: the cached image view, here a plain Forms Image (Source, Aspect and the rest
// come from Image, so CachedImage.SourceProperty is Image.SourceProperty and takes any ImageSource).
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
