/*
 * Popup page code-behind in the Time namespace; construction loads its XAML layout through
 * InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace LibraryShared.Views.Popups.Time
{
    public partial class SelectTimePopupPage : PopupPage
    {
        Page _parentPage;

        public SelectTimePopupPage()
        {
            InitializeComponent();
        }
    }
}
