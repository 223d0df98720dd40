/*
 * Code-behind for a XAML-defined page, with its XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Pages.MyQueries.WalletStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletAdvancePageBase : ContentPage
    {
        public WalletAdvancePageBase()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
