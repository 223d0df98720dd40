using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Popups.PlaceOrder
{
    /// <summary>
    /// Adds a product line to the order or edits one: product type, product, presentation and
    /// quantity, bound to CreateEditProductPopupPageViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateEditProductPopupPage : PopupPage
    {
        public CreateEditProductPopupPage()
        {
            InitializeComponent();
        }
    }
}
