/*
 * Compiled XAML page that, when it disappears, makes its stored parent page visible again if one
 * was set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Welronex.Views.Pages.ConfirmOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmOrderExistPage : ContentPage
    {
        private Page _parentPage;

        public ConfirmOrderExistPage()
        {
            InitializeComponent();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // With no parent page there is nothing to show again, so only the base handling runs.
            if (_parentPage == null) return;
            _parentPage.IsVisible = true;
        }
    }
}
