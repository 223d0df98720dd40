/*
 * Code-behind for a Xamarin.Forms page whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Pages.MyQueries.WalletStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletDetailPageBase : ContentPage
    {
        public WalletDetailPageBase()
        {
            // Builds the XAML-declared controls, so code that uses them must run after this call.
            this.InitializeComponent();
        }
    }
}
