/*
 * Hides the page underneath this popup while the popup is shown, then shows it again. OnAppearing
 * finds that page from the popup's Parent and stores it in _parentPage, and OnDisappearing uses
 * that stored page to undo the hiding.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups.Accounts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectAccountPopupPage : PopupPage
    {
        private Page _parentPage;

        public SelectAccountPopupPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Matches on the name of the parent's direct base type, so only subclasses of these
            // three page types are handled. For any other type, nothing new is found and stored.
            switch (Parent.GetType().BaseType.Name)
            {
                case nameof(MasterDetailPage):
                    // Hides the page shown inside the detail navigation stack rather than the
                    // whole master-detail container.
                    _parentPage = ((Parent as MasterDetailPage).Detail as NavigationPage).CurrentPage;
                    break;
                case nameof(NavigationPage):
                    _parentPage = (Parent as NavigationPage).CurrentPage;
                    break;
                case nameof(ContentPage):
                    _parentPage = Parent as ContentPage;
                    break;
            }

            if (_parentPage != null)
            {
                _parentPage.IsVisible = false;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Makes visible again the page hidden in OnAppearing.
            if (_parentPage != null)
            {
                _parentPage.IsVisible = true;
            }
        }
    }
}
