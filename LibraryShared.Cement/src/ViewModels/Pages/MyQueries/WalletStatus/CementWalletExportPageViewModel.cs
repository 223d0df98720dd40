/*
 * Supplies the cement report endpoints for the shared wallet-export page, taking the selected
 * account from the navigation parameters in Initialize.
 */
using Domain.Base.Services;
using Domain.Cemento.Models;
using LibraryShared.Classes.Dependencies;
using LibraryShared.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;

namespace LibraryShared.Cement.ViewModels.Pages.MyQueries.WalletStatus
{
    public class CementWalletExportPageViewModel : WalletExportPageViewModelBase
    {
        /// <summary>
        /// Both endpoints put the trimmed client code in the clientCode query value. They are
        /// rebuilt on every read, so AccountSelected must already hold an AccountModel when the
        /// base class reads them.
        /// </summary>
        protected override string PDFEndPoint => $"col/cement/general//api/financial/GenerateReport?clientCode={((AccountModel)AccountSelected).Client.Trim()}";
        protected override string XLSEndPoint => $"col/cement/general//api/financial/ExcelStatementAccounts?clientCode={((AccountModel)AccountSelected).Client.Trim()}";

        public CementWalletExportPageViewModel(INavigationService navigationService,
            IFileService fileService,
            IUtilService utilService) : base(navigationService, fileService, utilService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
            {
                AccountSelected = account;
            }
        }
    }
}
