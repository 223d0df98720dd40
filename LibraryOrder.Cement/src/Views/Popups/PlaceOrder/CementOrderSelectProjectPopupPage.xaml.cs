/*
 * Code-behind for an Rg.Plugins.Popup page whose layout comes from XAML compiled at build time.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Popups.PlaceOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementOrderSelectProjectPopupPage : PopupPage
    {
        public CementOrderSelectProjectPopupPage()
        {
            // Loads the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
