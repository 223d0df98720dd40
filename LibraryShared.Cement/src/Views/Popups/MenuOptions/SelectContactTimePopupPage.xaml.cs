/*
 * Rg.Plugins.Popup page whose whole layout comes from its compiled XAML.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Popups.MenuOptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectContactTimePopupPage : PopupPage
    {
        public SelectContactTimePopupPage()
        {
            // Creates the XAML-declared controls, which are unset before this call.
            InitializeComponent();
        }
    }
}
