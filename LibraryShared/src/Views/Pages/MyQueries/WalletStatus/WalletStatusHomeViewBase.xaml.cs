using Xamarin.Forms;

namespace LibraryShared.Views.Pages.MyQueries.WalletStatus
{
    /// <summary>
    /// Wallet status menu (detail, advances, export); the section sets its BindingContext.
    /// </summary>
    public partial class WalletStatusHomeViewBase : ContentView
    {
        public WalletStatusHomeViewBase()
        {
            InitializeComponent();
        }
    }
}
