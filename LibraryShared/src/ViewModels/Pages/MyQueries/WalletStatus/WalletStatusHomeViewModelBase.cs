/*
 * Gates three navigation commands behind an account check. Each handler returns early if IsBusy is
 * set or no account is selected, the latter showing an alert; otherwise it sets IsBusy, calls the
 * matching abstract Redirect method and clears IsBusy. Subclasses supply SelectedAccount and the
 * three redirects.
 */
using LibraryShared.Classes.Extensions;
using Prism.Commands;
using Prism.Navigation;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Pages.MyQueries.WalletStatus
{
    public abstract class WalletStatusHomeViewModelBase : ViewModelBase
    {

        public abstract object SelectedAccount { get; }
        public ICommand GoToWalletCommand => new DelegateCommand(GoToWalletExecute);
        public ICommand GoToAdvanceCommand => new DelegateCommand(GoToAdvanceExecute);
        public ICommand GoToExportCommand => new DelegateCommand(GoToExportExecute);

        public WalletStatusHomeViewModelBase(INavigationService navigationService)
            : base(navigationService)
        {

        }

        private void GoToWalletExecute()
        {
            // IsBusy is tested first, so while busy the check is short-circuited and no alert
            // appears.
            if (IsBusy || !ValidateSelectedAccount())
                return;

            // The Redirect methods return void, so IsBusy is cleared as soon as the call returns;
            // work they start asynchronously is not covered by the flag.
            IsBusy = true;
            RedirectToWallet();
            IsBusy = false;
        }

        private void GoToAdvanceExecute()
        {
            if (IsBusy || !ValidateSelectedAccount())
                return;

            IsBusy = true;
            RedirectToAdvance();
            IsBusy = false;
        }

        private void GoToExportExecute()
        {
            if (IsBusy || !ValidateSelectedAccount())
                return;

            IsBusy = true;
            RedirectToExport();
            IsBusy = false;
        }

        /// <summary>
        /// Any non-null SelectedAccount passes; only null triggers the alert and a false result.
        /// </summary>
        private bool ValidateSelectedAccount()
        {
            if (SelectedAccount == null)
            {
                DialogsComponent.Alert("Debes seleccionar un proyecto antes", "Aceptar", null);
                return false;
            }

            return true;
        }

        public abstract void RedirectToWallet();

        public abstract void RedirectToAdvance();

        public abstract void RedirectToExport();
    }
}
