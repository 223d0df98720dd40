/*
 * Awaitable dialogs: an alert, a Confirm that yields a bool, and an alert that takes an optional
 * image URL.
 */
using System.Threading.Tasks;

namespace LibraryShared.Classes.Components
{
    public interface IDialogsComponent
    {
        Task Alert(string message, string ok = "Aceptar", string title = null);
        
        Task<bool> Confirm(string message, string ok = "Si", string cancel = "No");

        Task MirelorAlert(string message, string imageUrl = null);
    }
}
