/*
 * Popup page code-behind whose XAML is compiled at build time and loaded in the constructor.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputPopupPage : PopupPage
    {
        public InputPopupPage()
        {
            InitializeComponent();
        }
    }
}
