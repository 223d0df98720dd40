/*
 * Popup page code-behind whose constructor builds the XAML-declared content through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace LibraryShared.Views.Popups
{
    public partial class LoadingPage : PopupPage
    {
        public LoadingPage()
        {
            InitializeComponent();
        }
    }
}
