/*
 * View model for a home page that loads the selected account's orders for today, shows up to three
 * of them as tappable items, and offers commands to place an order, consult today's or future
 * orders and choose an account. Navigating in with a "SelectedAccount" parameter stores that
 * account in the account service and runs GetData, which calls GetOrders and maps the first three
 * orders into OrderHomeViewModel items whose Select event leads to the consult tab. OnNavigatedTo
 * keeps the incoming parameters and raises a flag that the next OnAppearing consumes to open a
 * modal completed-order or edited-order page. A subscription kept in a static token reacts to a
 * tab-selection event by fetching home alerts and showing them according to their modal type.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Enum;
using Domain.Base.Services.PortalLogin;
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using LibraryComplement.Welronex.Components.Dialogs.WelronexCustom;
using VeldaNix.Welronex.Utils.DataParty;
using VeldaNix.Welronex.ViewModels;
using LibraryShared.Classes.Attributes;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Prism.Events;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LibraryComplement.Welronex.ViewModels.Pages.WelronexeHome
{
    public class WelronexHomePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Application id passed both to the role check in GoFutureOrdersCommandExecute and, when
        /// that check fails, to the permission request page.
        /// </summary>
        private const string OrdersApplicationId = "85777315-719A-4D46-B69F-D36385E39533";
        [Notify] private NavigationMode _navigationMode;
        private readonly IMapper _mapper;
        private readonly IAccountService _accountService;
        private readonly IOrderService _orderService;
        private readonly IAlertsService _alertsService;
        private readonly IApplicationService _applicationService;
        private readonly IEventAggregator _eventAggregator;
        [Notify] private AccountModel _selectedAccount;
        [Notify] private List<OrderModel> _orders;
        [Notify] private List<OrderModel> _filteredOrders;
        [Notify] private ObservableCollection<OrderHomeViewModel> _customOrders;
        [Notify] private string _title;
        /// <summary>
        /// Set by OnNavigatedTo and cleared by the next OnAppearing, so the pending-order modals
        /// are considered only once per navigation.
        /// </summary>
        private bool _appeared;
        public NavigationMode NavigationMode { get => _navigationMode; set => SetProperty(ref _navigationMode, value); }
        public AccountModel SelectedAccount { get => _selectedAccount; set => SetProperty(ref _selectedAccount, value); }
        public List<OrderModel> Orders { get => _orders; set => SetProperty(ref _orders, value); }
        public List<OrderModel> FilteredOrders { get => _filteredOrders; set => SetProperty(ref _filteredOrders, value); }
        public ObservableCollection<OrderHomeViewModel> CustomOrders { get => _customOrders; set => SetProperty(ref _customOrders, value); }
        public string Title { get => _title; set => SetProperty(ref _title, value); }
        /// <summary>
        /// Each read of these command properties builds a new DelegateCommand that wraps the async
        /// handler.
        /// </summary>
        public ICommand SelectOptionCommand => new Prism.Commands.DelegateCommand(async () => await SelectAccount());
        public ICommand GoPlaceOrderCommand => new Prism.Commands.DelegateCommand(async () => await GoPlaceOrderCommandDelegate());
        public ICommand GoOrdersTodayCommand => new Prism.Commands.DelegateCommand(async () =>
        {
            await GoOrdersTodayCommandExecute();
        });
        public ICommand GoFutureOrdersCommand => new Prism.Commands.DelegateCommand(async () =>
        {
            await GoFutureOrdersCommandExecute();
        });
        /// <summary>
        /// Last parameters received in OnNavigatedTo, kept so OnAppearing can forward them to a
        /// modal page; set to null once a modal has been opened.
        /// </summary>
        public INavigationParameters Parameters { get; set; }

        public WelronexHomePageViewModel(INavigationService navigationService,
            IAccountService accountService,
            IApplicationService applicationService,
            IEventAggregator eventAggregator,
            IOrderService orderService,
            IAlertsService alertsService,
            IMapperDependency mapper)
            : base(navigationService)
        {
            _appeared = false;
            _accountService = accountService;
            _applicationService = applicationService;
            _orderService = orderService;
            _alertsService = alertsService;
            _eventAggregator = eventAggregator;
            _mapper = mapper.GetMapper();
        }

        /// <summary>
        /// Static, so it is shared by every instance: Initialize subscribes only when the event
        /// does not already hold this token, which leaves HomeTabSelected bound to the instance
        /// that subscribed first while that subscription remains.
        /// </summary>
        private static SubscriptionToken _subscriptionToken;
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            if (!_eventAggregator.GetEvent<SelectHomeWelronexeTabEvent>().Contains(_subscriptionToken))
            {
                _subscriptionToken = _eventAggregator.GetEvent<SelectHomeWelronexeTabEvent>().Subscribe(HomeTabSelected);
            }
        }

        /// <summary>
        /// Both key checks run in order, but the first navigation sets Parameters to null, so the
        /// second check then fails; with both "CompletedOrder" and "EditedOrder" present, only
        /// CompletedOrderPage opens.
        /// </summary>
        public override async void OnAppearing()
        {
            if (_appeared)
            {
                _appeared = false;
                if (Parameters is not null && Parameters.ContainsKey("CompletedOrder"))
                {
                    await NavigationService.NavigateAsync(nameof(ViewNames.CompletedOrderPage), Parameters, useModalNavigation: true);
                    Parameters = null;
                }
                if (Parameters is not null && Parameters.ContainsKey("EditedOrder"))
                {
                    await NavigationService.NavigateAsync(nameof(ViewNames.EditedOrderPage), Parameters, useModalNavigation: true);
                    Parameters = null;
                }
            }

            // Runs only after any modal navigation above has been awaited.
            base.OnAppearing();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            _appeared = true;
            Parameters = parameters;
            // Records how the page was reached, for example a new navigation versus going back.
            NavigationMode = parameters.GetNavigationMode();

            // Only parameters carrying "SelectedAccount" reload the orders; without it the page
            // keeps the data it already shows.
            if (parameters.ContainsKey("SelectedAccount"))
            {
                SelectedAccount = parameters.GetValue<AccountModel>("SelectedAccount");
                // The account is stored before GetData, whose order request is built from
                // SelectedAccount's ChildCode and ClientCode.
                _accountService.SetSelectedAccount(SelectedAccount);
                await GetData();
            }

            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Subscribes Order_Select to the Select event of each freshly mapped item and wraps the
        /// list for binding.
        /// </summary>
        private ObservableCollection<OrderHomeViewModel> SetupViewModels(List<OrderHomeViewModel> filteredAccounts)
        {
            filteredAccounts.ForEach(account => account.Select += Order_Select);
            return new ObservableCollection<OrderHomeViewModel>(filteredAccounts);
        }

        /// <summary>
        /// The IsBusy check makes further taps return at once while a navigation started here is
        /// still running.
        /// </summary>
        private async Task Order_Select(OrderModel sender)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            NavigationParameters parameters = new();
            // The whole Orders list is passed, not only the three items shown, together with the
            // tapped order's number and the "TODAY" type.
            parameters.Add("OrderListConsulted", Orders);
            parameters.Add("OrderNumberSelected", sender.Header.OrderNumber);
            parameters.Add("OrdersType", "TODAY");
            // The absolute path rebuilds the navigation stack down to the container page with the
            // consult tab selected.
            await NavigationService.NavigateAsync("/WelronexMainPage/NavigationPage/WelronexContainerPage?selectedTab=WelronexeConsultHomePage", parameters);
            IsBusy = false;
        }

        /// <summary>
        /// GetOrders catches its own failures and sets Orders to an empty list, so this catch
        /// covers errors raised while filtering, mapping or showing the loading indicator, and
        /// reports them as an alert.
        /// </summary>
        public async Task GetData()
        {
            try
            {
                // Disposing the value returned by LoadingComponent.Show ends the using block,
                // including when an exception leaves it.
                using (LoadingComponent.Show())
                {
                    await GetOrders("TODAY");
                    // Caps the displayed list at three; with five orders, FilteredOrders holds the
                    // first three and the title reports 3, the count shown rather than the total.
                    FilteredOrders = Orders.Take(3).ToList();
                    CustomOrders = SetupViewModels(_mapper.Map<List<OrderHomeViewModel>>(FilteredOrders));
                    Title = $"Pedidos para hoy: {FilteredOrders.Count}";
                }
            }
            catch (Exception exception)
            {
                await DialogsComponent.Alert(exception.Message, "Aceptar"); ;
            }
        }

        /// <summary>
        /// The tab switch happens whether or not an account is selected; only the tracking call
        /// needs SelectedAccount.
        /// </summary>
        private async Task GoPlaceOrderCommandDelegate()
        {
            await NavigationService.SelectTabAsync(nameof(ViewNames.SelectProductPage));
            if (SelectedAccount is not null)
            {
                DataPartyHelper.TrackingDataParty(
                     MasterPageEnum.Welronexo,
                     $"{nameof(ViewNames.SelectProductPage)}",
                     "REALIZAR PEDIDO SIMPLE",
                     DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
            }
        }

        /// <summary>
        /// Builds the filter from SelectedAccount and the current local time in the sortable "s"
        /// pattern (yyyy-MM-ddTHH:mm:ss); a service string other than "TODAY" or "FUTURE" leaves
        /// Orders unchanged.
        /// </summary>
        public async Task GetOrders(string service)
        {
            try
            {
                OrderFilterModel request = new()
                {
                    JobCode = SelectedAccount.ChildCode,
                    Date = DateTime.Now.ToString("s"),
                    ClientCode = SelectedAccount.ClientCode
                };
                if (service.Equals("TODAY"))
                    Orders = await _orderService.GetTodayOrders(request);
                else if (service.Equals("FUTURE"))
                    Orders = await _orderService.GetFutureOrders(request);

            }
            catch (Exception)
            {
                Orders = new();
                return;
            }
        }

        /// <summary>
        /// Reloads today's orders instead of reusing the home list, then passes them to the consult
        /// tab; tracking uses a path with "today" to tell this entry apart.
        /// </summary>
        public async Task GoOrdersTodayCommandExecute()
        {
            if (SelectedAccount is not null)
            {
                try
                {
                    using (LoadingComponent.Show())
                    {
                        await GetOrders("TODAY");
                        NavigationParameters parameters = new();
                        parameters.Add("OrderListConsulted", Orders);
                        parameters.Add("OrdersType", "TODAY");
                        await NavigationService.NavigateAsync("/WelronexMainPage/NavigationPage/WelronexContainerPage?selectedTab=WelronexeConsultHomePage", parameters);
                        DataPartyHelper.TrackingDataParty(
                             MasterPageEnum.Welronexo,
                            "/WelronexMainPage/NavigationPage/WelronexContainerPage/today?selectedTab=WelronexeConsultHomePage",
                             "CONSULTAR PEDIDO",
                             DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
                    }
                }
                catch (Exception exception)
                {
                    await ExceptionHelper.Handle(exception, this);
                }
            }
            else
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes", "Aceptar");
            }
        }

        /// <summary>
        /// The role check runs before the account check, so a user without the role is sent to the
        /// permission request page even when no account is selected.
        /// </summary>
        public async Task GoFutureOrdersCommandExecute()
        {
            bool isAvailable = _applicationService.IsRoleEnabledBySectionIdAndApplicationId(
                       1,
                       OrdersApplicationId);

            if (!isAvailable)
            {
                NavigationParameters parametersPermissions = new();
                parametersPermissions.Add("RequestRole", RolesEnum.ActiveDirectory);
                parametersPermissions.Add("AppId", OrdersApplicationId);

                await NavigationService.NavigateAsync(nameof(ViewNames.RequestPermissionPage), parametersPermissions);
                return;
            }

            if (SelectedAccount is not null)
            {
                // No orders are fetched here; only a Reload flag and the "FUTURE" type are passed
                // to the consult tab.
                NavigationParameters parameters = new();
                parameters.Add("Reload", true);
                parameters.Add("OrdersType", "FUTURE");

                await NavigationService.NavigateAsync("/WelronexMainPage/NavigationPage/WelronexContainerPage?selectedTab=WelronexeConsultHomePage", parameters);
                DataPartyHelper.TrackingDataParty(
                    MasterPageEnum.Welronexo, 
                    "/WelronexMainPage/NavigationPage/WelronexContainerPage/future?selectedTab=WelronexeConsultHomePage",
                   "CONSULTAR PEDIDO",
                   DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
            }
            else
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes", "Aceptar");
            }
        }

        /// <summary>
        /// Loads every account and opens the selection popup modally, with the loading indicator
        /// shown for both steps.
        /// </summary>
        private async Task SelectAccount()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    List<AccountModel> allAccounts = await _accountService.GetAccounts();
                    NavigationParameters parameters = new()
                    {
                        { "AccountList", allAccounts }
                    };
                    var result = await NavigationService.NavigateAsync(nameof(ViewNames.SelectAccountPopupPage), parameters, useModalNavigation: true);
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }

        /// <summary>
        /// Async void event handler: its try/catch turns any failure into an alert, since the
        /// caller cannot observe exceptions.
        /// </summary>
        private async void HomeTabSelected()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var alert = await _alertsService.GetGeneralAlerts(Common.Base.Enum.Alerts.AlertSectionEnum.Home);

                    // Alerts are shown only when AlertState is true; type 1 shows text only, type
                    // 2 the image only, types 3 and 4 both, and any other value shows nothing.
                    if (alert.AlertState)
                    {
                        switch (alert.ModalTypeID)
                        {
                            case 1:
                                // These MirelorAlert calls are not awaited.
                                DialogsComponent.MirelorAlert(text: alert.ModalText);
                                break;
                            case 2:
                                DialogsComponent.MirelorAlert(imageUri: alert.ModalImageURL);
                                break;
                            case 3:
                            case 4:
                                DialogsComponent.MirelorAlert(text: alert.ModalText, imageUri: alert.ModalImageURL);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                await DialogsComponent.Alert(exception.Message, "Aceptar"); ;
            }
        }
    }
}
