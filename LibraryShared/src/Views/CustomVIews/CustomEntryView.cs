using LibraryShared.Classes.Effects;
using Xamarin.Forms;

namespace LibraryShared.Views.CustomVIews
{
    /// <summary>
    /// Entry drawn without the platform border.
    /// </summary>
    public class CustomEntryView : Entry
    {
        public CustomEntryView()
        {
            Effects.Add(new RemoveBorderEntryEffect());
        }
    }
}
