/*
 * Shows a one-button alert popup and exposes its completion as a task. Each constructor builds the
 * layout and wires the OK button, and GetResult hands callers the task that OkClicked completes.
 * The first constructor styles a plain-text message with an optional title. The second renders the
 * message as HTML with an optional image. OkClicked calls Dispose right after completing the task,
 * which detaches the OK handler.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups
{
    public partial class AlertDialog : PopupPage, IDisposable
    {
        protected TaskCompletionSource<object> Proccess;

        public AlertDialog(string message, string ok, string title)
        {
            Proccess = new TaskCompletionSource<object>();

            InitializeComponent();

            lblMessage.Text = message;

            lblMessage.TextColor = (Color)Application.Current.Resources["BlueColor"];
            lblMessage.FontFamily = "TradeMedium";
            lblMessage.FontSize = (double)Application.Current.Resources["SubTitle"];
            lblMessage.HorizontalOptions = LayoutOptions.Center;
            lblMessage.HorizontalTextAlignment = TextAlignment.Center;

            btnOk.Text = ok.ToUpper();
            // Removing before adding keeps exactly one subscription, so a tap runs OkClicked once.
            btnOk.Clicked -= OkClicked;
            btnOk.Clicked += OkClicked;

            CloseWhenBackgroundIsClicked = false;

            if (!string.IsNullOrEmpty(title))
            {
                lblTitle.Text = title;
                lblTitle.IsVisible = true;
                // With a title shown, the message switches from blue to gray.
                lblMessage.TextColor = (Color)Application.Current.Resources["GrayColor"];
            }
        }

        public AlertDialog(string message, string imageUrl)
        {
            Proccess = new TaskCompletionSource<object>();

            InitializeComponent();

            lblMessage.TextColor = (Color)Application.Current.Resources["GrayColor"];
            lblMessage.TextType = TextType.Html;
            // HTML text ignores raw line breaks, so each newline becomes a <br> tag to keep the
            // lines.
            lblMessage.Text = message.Replace("\n", "<br>");

            btnOk.Clicked -= OkClicked;
            btnOk.Clicked += OkClicked;

            CloseWhenBackgroundIsClicked = true;

            iconMirelor.IsVisible = true;
            imgAlert.IsVisible = false;

            AlertImage.IsVisible = !string.IsNullOrEmpty(imageUrl);
            AlertImage.Source = imageUrl;
        }

        public virtual Task GetResult()
        {
            return Proccess.Task;
        }

        private void OkClicked(object sender, EventArgs e)
        {
            // This guards repeated taps, because SetResult throws on a task that is already
            // completed.
            if (Proccess.Task.IsCompleted)
            {
                return;
            }

            Proccess.SetResult(null);
            Dispose();
        }

        public void Dispose() => btnOk.Clicked -= OkClicked;
    }
}
