using LibraryShared.Classes.Effects;
using Xamarin.Forms;

namespace LibraryShared.Views.CustomVIews
{
    /// <summary>
    /// Editor drawn without the platform border.
    /// </summary>
    public class CustomEditorView : Editor
    {
        public CustomEditorView()
        {
            Effects.Add(new RemoveBorderEditorEffect());
        }
    }
}
