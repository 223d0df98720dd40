/*
 * Shows modal popups through the Rg.Plugins.Popup navigation stack. Each method builds a dialog,
 * pushes it, waits for that dialog's own result task, and then pops the top popup. Callers
 * therefore resume only after the user has answered.
 */
using LibraryShared.Classes.Components;
using LibraryShared.Views.Popups;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using System.Threading.Tasks;

namespace PelsaTo.Classes.Component
{
    public class DialogsComponent : IDialogsComponent
    {
        private readonly IPopupNavigation popupNavigation;

        public DialogsComponent()
        {
            // Takes the plugin's shared singleton, so every instance of this class drives the same
            // popup stack.
            popupNavigation = PopupNavigation.Instance;
        }

        public async Task<bool> Confirm(string message, string ok = "ACEPTAR", string cancel = "CANCELAR")
        {
            var confirmationDialog = new ConfirmationDialog(message, ok, cancel);
            await popupNavigation.PushAsync(confirmationDialog);
            var result = await confirmationDialog.GetResult();
            // PopAsync removes whichever popup is on top. That is this dialog unless another popup
            // was pushed while it was open.
            await popupNavigation.PopAsync();
            return result;
        }

        public async Task Alert(string message, string ok = "Aceptar", string title = null)
        {
            var alertDialog = new AlertDialog(message, ok, title);
            await popupNavigation.PushAsync(alertDialog);
            await alertDialog.GetResult();
            await popupNavigation.PopAsync();
        }

        public async Task MirelorAlert(string message, string imageUrl)
        {
            var alertDialog = new AlertDialog(message, imageUrl);
            await popupNavigation.PushAsync(alertDialog);
            await alertDialog.GetResult();
            await popupNavigation.PopAsync();
        }
    }
}
