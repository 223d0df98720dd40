using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Domain.Welronexo.Models;
using Domain.Welronexo.Services;
using LibraryShared.ViewModels.Pages.WalletStatus;
using LibraryShared.Welronex.ViewModels.Pages.MyQueries.WalletStatus;
using Prism.Navigation;

namespace LibraryShared.Welronex.ViewModels.Pages.MyQueries
{
    /// <summary>
    /// Welronexe "Cartera" tab: the project picker over the welronexe projects and the wallet status menu.
    /// </summary>
    public class WelronexMyQueriesPageViewModel : MyQueriesHomePageViewModelBase
    {
        public override string SelectProjectIcon { get => "Shared.project"; }

        private readonly IAccountService _accountService;

        public WelronexMyQueriesPageViewModel(INavigationService navigationService, IAccountService accountService)
            : base(navigationService)
        {
            _accountService = accountService;
            ProjectTitle = "Proyecto";
            WalletStatusHome.BindingContext = new WelronexWalletStatusHomeVM(NavigationService);
        }

        public override async Task<List<object>> GetProyects()
        {
            return (await _accountService.GetAccounts()).Cast<object>().ToList();
        }

        public override void SetAccountSelected(object selectedAccount)
        {
            ((WelronexWalletStatusHomeVM)CurrentView.BindingContext).SetAccountSelected((AccountModel)selectedAccount);
        }
    }
}
