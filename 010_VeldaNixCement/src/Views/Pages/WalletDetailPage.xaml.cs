using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletDetailPageBase : ContentPage
    {
        public WalletDetailPageBase()
        {
            // Loads the compiled XAML tree; without it the page shows nothing.
            this.InitializeComponent();
        }
    }
}
