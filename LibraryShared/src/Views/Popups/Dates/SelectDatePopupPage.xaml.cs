/*
 * Popup page whose layout is built entirely from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace LibraryShared.Views.Popups.Dates
{
    public partial class SelectDatePopupPage : PopupPage
    {
        Page _parentPage;
        public SelectDatePopupPage()
        {
            // Builds the XAML-declared controls; must run before any of them is accessed.
            InitializeComponent();
        }
    }
}
