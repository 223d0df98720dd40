/*
 * A XAML-compiled Xamarin.Forms page that, when it leaves the screen, makes a stored parent page
 * visible again.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages.CancelOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelOrderPage : ContentPage
    {
        private Page _parentPage;

        public CancelOrderPage()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // With no parent page stored, leaving this page changes nothing.
            if (_parentPage == null) return;

            _parentPage.IsVisible = true;
        }
    }
}
