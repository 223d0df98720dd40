using Domain.Welronexo.Models;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;

namespace LibraryShared.Welronex.ViewModels.Pages.MyQueries.WalletStatus
{
    /// <summary>
    /// Holds the project chosen on the "Cartera" tab and passes it to the wallet detail under the key
    /// "SelectedAccount".
    /// </summary>
    public class WelronexWalletStatusHomeVM : WalletStatusHomeViewModelBase
    {
        private AccountModel _selectedAccount;

        public override object SelectedAccount => _selectedAccount;

        public WelronexWalletStatusHomeVM(INavigationService navigationService) : base(navigationService)
        {
        }

        public override async void RedirectToWallet()
        {
            await NavigationService.NavigateAsync("WelronexWalletDetail", new NavigationParameters { { "SelectedAccount", SelectedAccount } });
        }

        /// <summary>
        /// The welronexe line registers no advance page (PagesWelronexContainer registers only the
        /// wallet detail), so this option leads nowhere.
        /// </summary>
        public override void RedirectToAdvance()
        {
        }

        /// <summary>
        /// No export page is registered for the welronexe line either.
        /// </summary>
        public override void RedirectToExport()
        {
        }

        public void SetAccountSelected(AccountModel account)
        {
            _selectedAccount = account;
        }
    }
}
