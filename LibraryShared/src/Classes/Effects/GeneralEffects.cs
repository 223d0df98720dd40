/*
 * Routing effects for Entry and Editor. Each base-constructor string is the group-qualified id
 * that the platform effect must be exported under to be found.
 */
using Xamarin.Forms;

namespace LibraryShared.Classes.Effects
{
    public class RemoveBorderEntryEffect : RoutingEffect
    {
        public RemoveBorderEntryEffect() : base("Mirelor.RemoveBorderEntryEffect")
        {
        }
    }

    public class RemoveBorderEditorEffect : RoutingEffect
    {
        public RemoveBorderEditorEffect() : base("Mirelor.RemoveBorderEditorEffect")
        {
        }
    }
}
