/*
 * Popup page code-behind that builds its XAML-declared view tree when it is constructed.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups
{
    public partial class SelectStringPopupPage : PopupPage
    {
        public SelectStringPopupPage()
        {
            InitializeComponent();
        }
    }
}
