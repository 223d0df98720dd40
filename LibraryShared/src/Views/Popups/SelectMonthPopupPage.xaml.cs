/*
 * Popup page code-behind; the constructor loads the XAML layout through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace LibraryShared.Views.Popups
{
    public partial class SelectMonthPopupPage : PopupPage
    {
        public SelectMonthPopupPage()
        {
            InitializeComponent();
        }
    }
}
