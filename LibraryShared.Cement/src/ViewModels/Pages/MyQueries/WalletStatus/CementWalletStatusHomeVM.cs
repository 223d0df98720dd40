/*
 * Holds the account chosen on the my-queries page and opens the cement wallet pages for it.
 * SetAccountSelected stores the account. Each Redirect method passes that account under the
 * SelectedAccount key, which the detail, advance and export pages read back under the same key.
 */
using Domain.Cemento.Models;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;

namespace LibraryShared.Cement.ViewModels.Pages.MyQueries.WalletStatus
{
    public class CementWalletStatusHomeVM : WalletStatusHomeViewModelBase
    {
        #region PRIVATE PROPERTIES

        private AccountModel _selectedAccount;

        #endregion
        /// <summary>
        /// This stays null until SetAccountSelected runs, so a redirect made before then passes
        /// null.
        /// </summary>
        public override object SelectedAccount => _selectedAccount;
        public CementWalletStatusHomeVM(INavigationService navigationService) : base(navigationService)
        {

        }

        /// <summary>
        /// async void; the tracking event is recorded only after NavigateAsync completes, and only
        /// on the route to the detail page.
        /// </summary>
        public override async void RedirectToWallet()
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "SelectedAccount", SelectedAccount }
            };
            await NavigationService.NavigateAsync("CementWalletDetailPage", parameters);
            DataPartyHelper.TrackingDataParty(MasterPageEnum.Home, "CementWalletDetailPage", "ESTADO DE CARTERA", VeldaNix.Cement.Utils.DataParty.DataPartyAccountUtil.GetDataPartyAccountModel(_selectedAccount));
        }

        public override async void RedirectToAdvance()
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "SelectedAccount", SelectedAccount }
            };

            await NavigationService.NavigateAsync("CementWalletAdvancePage", parameters);
        }

        public override async void RedirectToExport()
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "SelectedAccount", SelectedAccount }
            };

            await NavigationService.NavigateAsync("CementWalletExportPage", parameters);
        }

        /// <summary>
        /// Only stores the reference; no property-change notification is raised.
        /// </summary>
        public void SetAccountSelected(AccountModel account)
        {
            _selectedAccount = account;
        }
    }
}
