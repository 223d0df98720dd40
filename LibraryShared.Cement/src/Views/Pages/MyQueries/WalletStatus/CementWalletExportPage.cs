/*
 * Empty subclass of WalletExportPageBase that only gives the base page its own type.
 */
using LibraryShared.Views.Pages.MyQueries.WalletStatus;

namespace LibraryShared.Cement.Views.Pages.MyQueries.WalletStatus
{
    public class CementWalletExportPage : WalletExportPageBase
    {
        public CementWalletExportPage()
        {
        }
    }
}
