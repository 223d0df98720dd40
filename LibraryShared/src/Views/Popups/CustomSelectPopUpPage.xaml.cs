using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Popups
{
    /// <summary>
    /// Representa la vista de seleccion personalizada
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomSelectPopUpPage : PopupPage
    {
        /// <summary>
        /// Constructor de la vista
        /// </summary>
        public CustomSelectPopUpPage()
        {
            // Builds the XAML layout; the BindingContext must expose ItemsSource and BackCommand,
            // and each item its own SelectItemCommand.
            InitializeComponent();
        }
    }
}
