/*
 * Empty subclass of WalletAdvancePageBase that only gives the base page its own type.
 */
using LibraryShared.Views.Pages.MyQueries.WalletStatus;

namespace LibraryShared.Cement.Views.Pages.MyQueries.WalletStatus
{
    public class CementWalletAdvancePage : WalletAdvancePageBase
    {
        public CementWalletAdvancePage()
        {

        }
    }
}
