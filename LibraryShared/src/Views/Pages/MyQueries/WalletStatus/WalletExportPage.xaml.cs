/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Pages.MyQueries.WalletStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalletExportPageBase : ContentPage
    {
		public WalletExportPageBase ()
		{
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent ();
		}
    }
}
