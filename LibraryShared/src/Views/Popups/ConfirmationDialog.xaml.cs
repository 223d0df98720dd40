/*
 * Shows a two-button confirmation popup and reports the choice through a Boolean task that
 * GetResult returns. The cancel button completes the task with false and the OK button with true.
 * One exact logout message swaps the icon for an SVG loaded from this assembly's embedded
 * resources.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Rg.Plugins.Popup.Pages;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups
{
    public partial class ConfirmationDialog : PopupPage
    {
        protected TaskCompletionSource<bool> Proccess;

        public ConfirmationDialog(string message, string ok = "ACEPTAR", string cancel = "CANCELAR")
        {
            InitializeComponent();
            lblMessage.Text = message;

            Proccess = new TaskCompletionSource<bool>();

            btnNo.Text = cancel.ToUpper();
            btnYes.Text = ok.ToUpper();

            // TrySetResult lets the first tap decide, and later taps on either button are ignored
            // without throwing.
            btnNo.Clicked += (sender, args) => Proccess.TrySetResult(false);
            btnYes.Clicked += (sender, args) => Proccess.TrySetResult(true);

            CloseWhenBackgroundIsClicked = false;

            if (message == "Estás a punto de cerrar tu sesión, ¿Deseas continuar?")
            {
                icon.Source = SvgImageSource.FromResource("LibraryShared.Resources.Images.Shared.Menu.logout.svg",typeof(ImageResourceExtension).GetTypeInfo().Assembly);
            }
        }



        public virtual Task<bool> GetResult()
        {
            return Proccess.Task;
        }
    }
}
