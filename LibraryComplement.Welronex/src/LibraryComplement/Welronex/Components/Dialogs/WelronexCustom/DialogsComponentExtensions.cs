using System.Threading.Tasks;
using LibraryShared.Classes.Components;

namespace LibraryComplement.Welronex.Components.Dialogs.WelronexCustom
{
    /// <summary>
    /// The welronexe intro alert: text, image or both, each optional.
    /// </summary>
    public static class DialogsComponentExtensions
    {
        public static Task MirelorAlert(this IDialogsComponent dialogsComponent, string text = null, string imageUri = null)
        {
            return dialogsComponent.MirelorAlert(text, imageUri);
        }
    }
}
