/*
 * Popup page loaded from XAML; when it disappears, it makes the stored parent page visible again.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Popups.Schedulig
{
    public partial class AddOrdersPopupPage : PopupPage
    {
        private Page _parentPage;
        public AddOrdersPopupPage()
        {
            InitializeComponent();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // With no parent page held, only the base handling runs.
            if (_parentPage == null) return;

            _parentPage.IsVisible = true;
        }
    }
}
