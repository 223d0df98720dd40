/*
 * Adapts the shared my-queries home page to cement accounts. It supplies the account list,
 * forwards the chosen account to the wallet-status view, and relabels the project title when
 * accounts sync. The constructor binds WalletStatusHome to a new CementWalletStatusHomeVM and
 * subscribes to SyncAccountsListener. Initialize looks up an enabled ConsultaA role before sending
 * the analytics event.
 */
using Common.Base.Enum;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using LibraryShared.Cement.ViewModels.Pages.MyQueries.WalletStatus;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.ViewModels.Pages.WalletStatus;
using Newtonsoft.Json;
using Prism.Events;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;

namespace LibraryShared.Cement.ViewModels.Pages.MyQueries
{
    public class CementMyQueriesPageViewModel : MyQueriesHomePageViewModelBase
    {
        public override string SelectProjectIcon { get => "Shared.project"; }
        #region PRIVATE FIELDS
        private readonly IAccountService _accountService;
        private readonly IApplicationService _applicationService;
        private readonly IEventAggregator _evenAgregator;
        private readonly IFirebaseDependency _firebase;

        #endregion
        #region CONSTRUCTOR
        public CementMyQueriesPageViewModel(INavigationService navigationService,
            IApplicationService applicationService,
            IFirebaseDependency firebase,
            IEventAggregator evenAgregator,
            IAccountService accountService) : base(navigationService)
        {
            _accountService = accountService;
            _applicationService = applicationService;
            _evenAgregator = evenAgregator;
            _firebase = firebase;
            WalletStatusHome.BindingContext = new CementWalletStatusHomeVM(NavigationService);
            // Calling Unsubscribe before Subscribe keeps this instance's handler registered at
            // most once on the event.
            _evenAgregator.GetEvent<SyncAccountsListener>().Unsubscribe(AccountsSynchronized);
            _evenAgregator.GetEvent<SyncAccountsListener>().Subscribe(AccountsSynchronized);
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The role lookup runs before the first await. When no role is found, navigation to
        /// RequestPermissionPage starts during initialization, using the same AppId that was passed
        /// to the lookup.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // When no enabled ConsultaA role exists for this app, the user is sent to request
            // the ConsultaA role. The analytics event below is then skipped.
            var role = _applicationService.GetEnableRoleBySectionIdAndApplicationId((int)RolesEnum.ConsultaA, "CA31FB0D-EB1A-4D69-B94D-C5971735F656");
            if (role == null)
            {
                NavigationParameters parametersPermissions = new NavigationParameters
                {
                    { "RequestRole", RolesEnum.ConsultaA },
                    { "AppId", "CA31FB0D-EB1A-4D69-B94D-C5971735F656" }//cemento
                };
                await NavigationService.NavigateAsync("RequestPermissionPage", parametersPermissions);
                return;
            }

            _firebase.SendEvent("Consulta pedidos Cemento", "Consulta estado de cuenta Cemento");
        }

        /// <summary>
        /// The accounts are boxed to object for the base class and returned in a completed task,
        /// because the lookup is synchronous.
        /// </summary>
        public override Task<List<object>> GetProyects()
        {
            return Task.FromResult(_accountService.GetAllAccounts(false).Cast<object>().ToList());

        }
        /// <summary>
        /// A null selection passes the cast, and the ?. chain serializes a null name. Otherwise the
        /// trimmed name is JSON-serialized into the analytics properties. The account is then
        /// handed to the view model bound to CurrentView, which must be a CementWalletStatusHomeVM,
        /// or the cast throws.
        /// </summary>
        public override void SetAccountSelected(object selectedAccount)
        {
            AccountModel account = (AccountModel)selectedAccount;

            Dictionary<string, string> properties = new Dictionary<string, string>
            {
                { "Proyect", JsonConvert.SerializeObject(account?.Name?.Trim()) }
            };

            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Normal, AppCenterLogMessage.ConsultProjectSelectionEvent, properties);

            ((CementWalletStatusHomeVM)CurrentView.BindingContext).SetAccountSelected(account);
        }

        /// <summary>
        /// Handler for SyncAccountsListener: true selects the point-of-sale title and false the
        /// project title.
        /// </summary>
        private void AccountsSynchronized(bool isMasive)
        {
            ProjectTitle = isMasive ? "Punto de venta" : "Proyecto";
        }
        #endregion
    }
}
