/*
 * Drives the consult home screen. Initialize checks once whether the user's role is enabled for
 * this app and section, and OnAppearing sends users without it to a permission page instead of
 * refreshing. The selected project is read from the account service on construction, appearance
 * and navigation, and a SelectedAccount navigation parameter can replace it. The three navigation
 * commands require a selected project, pass Reload=true to their target page and, on success,
 * record a tracking event. A tab-selection event, subscribed through a static token, shows any
 * active general alert for the orders-consult section.
 */
using Common.Base.Enum;
using Common.Base.Enum.Alerts;
using Domain.Base.Services.PortalLogin;
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.DataParty;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;

namespace VeldaNix.Welronex.ViewModels.Pages
{
    /// <summary>
    /// Entry page for welronexe order consultation: checks the role for this app, lets the user pick
    /// a project and opens the today, future or delivered lists.
    /// </summary>
    public class WelronexeConsultHomePageViewModel : ViewModelBase
    {
        /// <summary>
        /// The same identifier is used for the role check in Initialize and sent to the permission
        /// page, so both refer to one application.
        /// </summary>
        private const string WelronexeConsultAppId = "85777315-719A-4D46-B69F-D36385E39533";

        private IAccountService _accountService;
        private readonly IAlertsService _alertsService;
        private readonly IApplicationService _applicationService;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Static, so every instance shares it: the first instance subscribes, later instances find
        /// the token already registered and skip subscribing, and QueryTabSelected stays bound to
        /// that first instance.
        /// </summary>
        private static SubscriptionToken _subscriptionToken;

        /// <summary>
        /// Set in Initialize and read in OnAppearing; it stays false until Initialize runs, and
        /// while false OnAppearing redirects to the permission page.
        /// </summary>
        private bool _isAvailable;

        private NavigationMode navigationMode;
        public NavigationMode NavigationMode
        {
            get { return navigationMode; }
            set
            {
                if (navigationMode == value)
                    return;

                navigationMode = value;
                OnPropertyChanged(nameof(NavigationMode));
            }
        }

        #region UI data
        private AccountModel selectedAccount;
        public AccountModel SelectedAccount
        {
            get { return selectedAccount; }
            set
            {
                if (Equals(selectedAccount, value))
                    return;

                selectedAccount = value;
                OnPropertyChanged(nameof(SelectedAccount));
            }
        }

        private List<OrderModel> orders;
        public List<OrderModel> Orders
        {
            get { return orders; }
            set
            {
                if (Equals(orders, value))
                    return;

                orders = value;
                OnPropertyChanged(nameof(Orders));
            }
        }

        public DelegateCommand GoDeliveredOrdersCommand { get; }
        public DelegateCommand GoFutureOrdersCommand { get; }
        public DelegateCommand GoOrdersTodayCommand { get; }

        public bool IsSelectedConsult { get; set; } = true;

        #endregion

        public ICommand SelectOptionCommand => new DelegateCommand(async () => await SelectAccount());

        #region Constructor

        public WelronexeConsultHomePageViewModel(INavigationService navigationService,
            IEventAggregator eventAggregator,
            IAlertsService alertsService,
            IApplicationService applicationService,
            IAccountService accountService) : base(navigationService)
        {
            _accountService = accountService;
            _alertsService = alertsService;
            _applicationService = applicationService;
            _eventAggregator = eventAggregator;

            SelectedAccount = _accountService.GetSelectedAccount();

            GoDeliveredOrdersCommand = new DelegateCommand(GoDeliveredOrdersCommandExecute);
            GoFutureOrdersCommand = new DelegateCommand(GoFutureOrdersCommandExecute);
            GoOrdersTodayCommand = new DelegateCommand(GoOrdersTodayCommandExecute);

            if (!_eventAggregator.GetEvent<SelectOrderQueryWelronexeTabEvent>().Contains(_subscriptionToken))
            {
                _subscriptionToken = _eventAggregator.GetEvent<SelectOrderQueryWelronexeTabEvent>().Subscribe(QueryTabSelected);
            }
        }
        #endregion 

        #region Override Methods
        public override async void OnAppearing()
        {
            // Without the role the method returns right after navigating, so SelectedAccount is
            // not refreshed and base.OnAppearing is not called.
            if (!_isAvailable)
            {
                NavigationParameters parametersPermissions = new NavigationParameters
                {
                    { "RequestRole", RolesEnum.COLABORADOR },
                    { "AppId", WelronexeConsultAppId }
                };

                await NavigationService.NavigateAsync("RequestPermissionPage", parametersPermissions);
                return;
            }

            SelectedAccount = _accountService.GetSelectedAccount();

            base.OnAppearing();
        }

        /// <summary>
        /// Like the other two navigation commands it is async void, so callers cannot await it;
        /// without a selected project it only shows an alert.
        /// </summary>
        public async void GoOrdersTodayCommandExecute()
        {
            if (SelectedAccount != null)
            {
                // Only this command shows the loading overlay, and its disposable is released
                // after both navigation and tracking finish.
                using (LoadingComponent.Show())
                {
                    NavigationParameters parameters = new NavigationParameters
                    {
                        {"Reload", true }
                    };

                    await NavigationService.NavigateAsync("OrdersTodayPage", parameters);

                    // Tracking runs only after navigation completes without throwing.
                    DataPartyHelper.TrackingDataParty(MasterPageEnum.Consultar, "OrdersTodayPage", "CONSULTAR PEDIDO", 
                        DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
                }
            }
            else
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes");
            }
        }

        /// <summary>
        /// Unlike GoOrdersTodayCommandExecute, shows no loading overlay while navigating.
        /// </summary>
        public async void GoDeliveredOrdersCommandExecute()
        {
            if (SelectedAccount != null)
            {
                NavigationParameters parameters = new NavigationParameters
                {
                    {"Reload", true }
                };

                await NavigationService.NavigateAsync("DeliveredOrdersPage", parameters);

                DataPartyHelper.TrackingDataParty(MasterPageEnum.Consultar, "DeliveredOrdersPage", "CONSULTAR PEDIDO", 
                    DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
            }
            else
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes");
            }
        }

        public async void GoFutureOrdersCommandExecute()
        {
            if (SelectedAccount != null)
            {
                try
                {
                    NavigationParameters parameters = new NavigationParameters
                {
                    {"Reload", true }
                };

                    await NavigationService.NavigateAsync("FutureOrdersPage", parameters);

                    DataPartyHelper.TrackingDataParty(MasterPageEnum.Consultar, "FutureOrdersPage", "CONSULTAR PEDIDO", 
                        DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
                }
                catch (Exception)
                {
                    // If the first navigation or the tracking call throws, Orders is cleared and
                    // navigation is tried once more, this time without tracking.
                    NavigationParameters parameters = new NavigationParameters
                    {
                        {"Reload", true }
                    };

                    Orders = new List<OrderModel>();
                    await NavigationService.NavigateAsync("FutureOrdersPage", parameters);
                }
            }
            else
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes");
            }
        }

        /// <summary>
        /// Runs under the loading overlay and sends any exception, including one from navigation,
        /// to ExceptionHelper along with this view model.
        /// </summary>
        private async Task SelectAccount()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    List<AccountModel> allAccounts = await _accountService.GetAccounts();
                    // First() throws on an empty list, which lands in the catch and goes to
                    // ExceptionHelper, so no popup opens when there are no accounts.
                    string test = allAccounts.First().ToString();

                    var parameters = new NavigationParameters
                    {
                        { "AccountList", allAccounts }
                    };

                    // Opens the picker modally (third argument) with the full list; the result is
                    // not inspected here, while OnNavigatedTo accepts a SelectedAccount parameter
                    // and stores it.
                    var result = await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }
        #endregion
        #region Lifecycle

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Casts the section enum to its integer id; the result is computed once per instance
            // and reused on every OnAppearing.
            _isAvailable = _applicationService.IsRoleEnabledBySectionIdAndApplicationId((int)AppSectionEnum.ConsultService, WelronexeConsultAppId);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Starts from the stored project, then a SelectedAccount parameter overrides it and is
            // written back to the account service so later reads see it.
            SelectedAccount = _accountService.GetSelectedAccount();

            NavigationMode = parameters.GetNavigationMode();

            if (parameters.ContainsKey("SelectedAccount"))
            {
                SelectedAccount = parameters.GetValue<AccountModel>("SelectedAccount");
                _accountService.SetSelectedAccount(SelectedAccount);
            }

            // The same parameters are forwarded, so OrdersType and any SelectedAccount reach the
            // target page; for example OrdersType "TODAY" opens OrdersTodayPage, while any other
            // value, or none, stays here.
            if (parameters.TryGetValue("OrdersType", out string type))
            {
                switch (type)
                {
                    case "FUTURE":
                        await NavigationService.NavigateAsync("FutureOrdersPage", parameters);
                        break;
                    case "TODAY":
                        await NavigationService.NavigateAsync("OrdersTodayPage", parameters);
                        break;
                    default:
                        break;
                }
            }

            base.OnNavigatedTo(parameters);
        }

        private async void QueryTabSelected()
        {
            #region Check Alerts

            try
            {
                using (LoadingComponent.Show())
                {
                    // Only an alert with AlertState true is shown; a failed fetch shows the
                    // exception message instead.
                    var alert = await _alertsService.GetGeneralAlerts(AlertSectionEnum.OrdersConsult);
                    if (alert.AlertState)
                    {
                        // ModalTypeID picks what is shown: 1 text only, 2 image only, 3 and 4 text
                        // with image; any other id shows nothing.
                        switch (alert.ModalTypeID)
                        {
                            case 2:
                                DialogsComponent.MirelorAlert(string.Empty, alert.ModalImageURL);
                                break;
                            case 3:
                            case 4:
                                DialogsComponent.MirelorAlert(alert.ModalText, alert.ModalImageURL);
                                break;
                            case 1:
                                DialogsComponent.MirelorAlert(alert.ModalText, null);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await DialogsComponent.Alert(ex.Message);
            }
            #endregion
        }
        #endregion
    }
}
