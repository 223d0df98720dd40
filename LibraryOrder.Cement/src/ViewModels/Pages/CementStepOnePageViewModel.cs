/*
 * Drives the first step of a cement order, where the user picks a project account and then a
 * delivery address among its child accounts before moving to the step-two page. The chosen
 * accounts live in bindable properties and are also copied into the current order held by the
 * order service, which the resume flow later reads back. Initialize looks up the order role, syncs
 * accounts and subscribes to events, while OnNavigatedTo receives results from the selection popup
 * and signals from other pages. An order already past step one can be resumed: its selections are
 * restored and the page jumps to step two when the address has products.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum;
using Common.Base.Enum.Alerts;
using Common.Base.Exceptions;
using Common.Cemento.Resources;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Constants.Base;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Services.AddressAutoManagement;
using VeldaNix.Cement.Utils.DataParty;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LibraryOrder.Cement.ViewModels.Pages
{
    public class CementStepOnePageViewModel : ViewModelBase
    {
        private readonly IAddressAutoManagementService _addressAutoManagementService;
        private readonly IMapper _mapper;
        private readonly IAccountService _accountService;
        private readonly IApplicationService _applicationService;
        private readonly IEventAggregator _eventAgregator;
        private readonly IOrderService _orderService;
        private readonly IProductService _productService;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IAlertsService _alertsService;
        /// <summary>
        /// Number of child accounts of the selected project, set by ValidateAddressNumber; exactly
        /// one picks the address automatically, and SelectAddressEvent opens the picker only when
        /// it is above one.
        /// </summary>
        private int _addressByAccountCount = 0;

        /// <summary>
        /// Role for placing orders in this application; when null, OnAppearing and
        /// SelectProjectEvent send the user to the permission request page instead of continuing.
        /// </summary>
        private RoleModel _roleSelected;

        /// <summary>
        /// Step number this page writes into the order; ValidateResumeOrder and RedirectStepTwo
        /// treat any order with a Step above this value as started further on.
        /// </summary>
        private readonly int CURRENT_STEP = 1;

        public CementStepOnePageViewModel(
            INavigationService navigationService,
            IAccountService accountService,
            IApplicationService applicationService,
            IProductService productService,
            IOrderService orderService,
            IAlertsService alertsService,
            IMapperDependency mapperDependency,
            IEventAggregator evenAgregator,
            IUserPreferencesDependency userPreferences,
            IAddressAutoManagementService addressAutoManagementService
        ) : base(navigationService)
        {
            _eventAgregator = evenAgregator;
            _orderService = orderService;
            _accountService = accountService;
            _userPreferences = userPreferences;
            _alertsService = alertsService;
            _applicationService = applicationService;
            _productService = productService;
            _addressAutoManagementService = addressAutoManagementService;
            _mapper = mapperDependency.GetMapper();
        }

        #region Commands
        /// <summary>
        /// These commands have no CanExecute; guards such as NextPageEnabled or the address count
        /// are checked inside the handlers.
        /// </summary>
        public DelegateCommand OnProjectTap => new(SelectProjectEvent);
        public DelegateCommand OnAddressTap => new(SelectAddressEvent);
        public DelegateCommand NextPageCommand => new(NextPageEvent);
        public DelegateCommand AddAddressCommand => new(AddAddressEvent);
        #endregion

        #region Events
        public override async void OnAppearing(){
            base.OnAppearing();

            // _roleSelected is only assigned in Initialize, so this check on each appearance uses
            // the role found at initialization.
            if (_roleSelected is null)
            {
                var parametersPermissions = new NavigationParameters { { "RequestRole", RolesEnum.PlaceOrder }, { "AppId", "CA31FB0D-EB1A-4D69-B94D-C5971735F656" } };
                await NavigationService.NavigateAsync("RequestPermissionPage", parametersPermissions);
            }
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            // Looked up before LoadData runs, because LoadData passes this role to
            // GetUserPermissions to decide AddAddressAllowed.
            _roleSelected = _applicationService.GetEnableRoleBySectionIdAndApplicationId((int)RolesEnum.PlaceOrder, "CA31FB0D-EB1A-4D69-B94D-C5971735F656");

            // On ReloadOrderEvent the page goes back to root with "RepeatOrder", which
            // OnNavigatedTo turns into restoring the saved order and redirecting to step two.
            _eventAgregator.GetEvent<ReloadOrderEvent>().Subscribe(ReloadOrderExecute);

            await LoadData();

            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.View, AppCenterLogMessage.OrderTakingScreen1Event);

            // The token is static and shared by every instance, so this Contains check keeps
            // OrderTabSelected from being subscribed a second time through it.
            if (!_eventAgregator.GetEvent<SelectOrderPlaceCementTabEvent>().Contains(_subscriptionToken))
            {
                _subscriptionToken = _eventAgregator.GetEvent<SelectOrderPlaceCementTabEvent>().Subscribe(OrderTabSelected);
            }
        }

        private async void ReloadOrderExecute()
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "RepeatOrder", true }
            };
            await NavigationService.GoBackToRootAsync(parameters);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // "RepeatOrder" comes from ReloadOrderExecute; the saved selections are shown first,
            // then RedirectStepTwo navigates only if the order is past step one and has products.
            if (parameters.ContainsKey("RepeatOrder"))
            {
                SetReloadedAddress();
                await RedirectStepTwo();
            }

            // "OrderResult" marks a finished order: selections go back to placeholders and Next is
            // disabled, then the end page is shown, pushed directly on iOS with the custom tab
            // active, otherwise wrapped in a NavigationPage with the modal navigation flag set.
            if (parameters.ContainsKey("OrderResult"))
            {
                ProjectSelected = "Seleccionar";
                AddressSelected_Title = "Seleccionar";
                AccountSelected = null;
                AddressSelected = null;
                NextPageEnabled = false;
                if (Device.RuntimePlatform == Device.iOS && GlobalConfig.IsCustomTabActive)
                {
                    await NavigationService.NavigateAsync("CementEndOrderPage", parameters);
                }
                else
                {
                    await NavigationService.NavigateAsync("NavigationPage/CementEndOrderPage", parameters, true);

                }
            }

            // Returns early, so any project or address parameters arriving in the same navigation
            // are not processed.
            if (parameters.ContainsKey("GoToOtherTab"))
            {
                string tab = parameters.GetValue<string>("GoToOtherTab");
                await NavigationService.SelectTabAsync(tab);
                return;
            }

            // Project picker result under the return key set in SelectProjectEvent; it becomes the
            // order's AccountParent, the step is reset to 1, and ValidateAddressNumber then
            // decides whether the address can be filled in automatically.
            if (parameters.TryGetValue("SelectedProject", out AccountModel accountSelected))
            {
                AccountSelected = accountSelected;
                _orderService.GetCurrentOrder().AccountParent = AccountSelected;
                ProjectSelected = AccountSelected.Name.Trim();

                _orderService.GetCurrentOrder().Step = CURRENT_STEP;

                DataPartyHelper.TrackingDataParty(MasterPageEnum.OrderNewCement, "CementStepOnePage", "REALIZAR PEDIDO", DataPartyAccountUtil.GetDataPartyAccountModel(AccountSelected));

                ValidateAddressNumber();

                // The name is JSON-serialized, so the logged value keeps its quotes: a project
                // named Obra is sent as "\"Obra\"".
                var aditionalInformation = new System.Collections.Generic.Dictionary<string, string> { { "Proyect", JsonConvert.SerializeObject(AccountSelected.Name.Trim()) } };
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TrackEvent, AppCenterLogMessage.OrderProjectSelectionEvent, aditionalInformation);
            }

            // Address picker result is a ProjectViewModel; only its Client code is used, to fetch
            // the full account that becomes the order's Account and enables Next.
            if (parameters.TryGetValue("AddressSelected", out ProjectViewModel addresViewModel))
            {
                AddressSelected = _accountService.GetAccountByCode(addresViewModel.Client);
                _orderService.GetCurrentOrder().Account = AddressSelected;

                _orderService.GetCurrentOrder().Step = CURRENT_STEP;
                AddressSelected_Title = AddressSelected.AddresOne.Trim();
                NextPageEnabled = true;

                var aditionalInformation = new System.Collections.Generic.Dictionary<string, string> { { "AccountId", AddressSelected.Client } };
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TrackEvent, string.Format(AppCenterLogMessage.AddressSelectionEvent, AddressSelected.AddresOne.Trim()), aditionalInformation);
            }
        }
        #endregion

        #region Methods
        private async Task LoadData()
        {
            // Yields first so the main-thread work runs as a continuation instead of synchronously
            // inside Initialize.
            await Task.Yield();
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                try
                {
                    // Set before syncing, so if syncing throws the page keeps the placeholders and
                    // hides the add-address option.
                    AddAddressAllowed = false;
                    ProjectSelected = "Seleccionar";
                    AddressSelected_Title = "Seleccionar";
                    using (LoadingComponent.Show())
                    {
                        await _accountService.SyncAccounts();
                        // Publishes whether the account set is massive; the same flag switches the
                        // picker title to the point-of-sale wording.
                        _eventAgregator.GetEvent<SyncAccountsListener>().Publish(_accountService.IsMassive());

                        ProjectTitle = "Proyecto";
                        if (_accountService.IsMassive())
                        {
                            ProjectTitle = "Selecciona un\nPunto de venta";
                        }

                        AddAddressAllowed = _addressAutoManagementService.GetUserPermissions(_roleSelected);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.Handle(ex, this);
                }
            });
        }

        private void ValidateAddressNumber()
        {
            try
            {
                // Counts the project's children by its Client code; one child means the project
                // itself is used as the address, two or more mean the user must choose.
                _addressByAccountCount = _accountService.GetAccountsChilds(string.Empty, AccountSelected.Client).Count;

                if (_addressByAccountCount == 1)
                {
                    NextPageEnabled = true;
                    AddressSelected = AccountSelected;
                    // Trim removes outer whitespace and Replace removes inner tabs: " Calle\t1 "
                    // becomes "Calle1", giving a title such as "123 - Calle1 - Centro".
                    string AddresOne = (AccountSelected.AddresOne.Trim()).Replace('\t'.ToString(), "");
                    AddressSelected_Title = $"{AccountSelected.Client.Trim()} - {AddresOne} - {AccountSelected.Municipality.Trim()}";
                    _orderService.GetCurrentOrder().Account = AccountSelected;

                }
                else
                {
                    // Zero or several children leave Next disabled until an address arrives; with
                    // zero, SelectAddressEvent does nothing, so the flow cannot continue.
                    NextPageEnabled = false;
                    AddressSelected_Title = "Seleccionar";
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }

        private async void AddAddressEvent()
        {
            await NavigationService.NavigateAsync("MyProfileHomePage");
        }

        private async void SelectProjectEvent()
        {
            // A pending order is handled first; when the user resumes it and the redirect
            // succeeds, the project picker is not opened.
            if (await ValidateResumeOrder())
            {
                return;
            }

            if (_roleSelected is null)
            {
                var parametersPermissions = new NavigationParameters { { "RequestRole", RolesEnum.PlaceOrder }, { "AppId", "CA31FB0D-EB1A-4D69-B94D-C5971735F656" } };
                await NavigationService.NavigateAsync("RequestPermissionPage", parametersPermissions);

                return;
            }

            try
            {
                using (LoadingComponent.Show())
                {
                    // Accounts are synced again so the picker list reflects the latest data;
                    // "CustomReturnParameter" names the key the popup returns under, which selects
                    // the matching branch in OnNavigatedTo.
                    await _accountService.SyncAccounts();
                    var allAccounts = _accountService.GetAllAccounts(true, false);
                    var parameters = new NavigationParameters
                    {
                        { "AccountList", allAccounts },
                        { "ProjectTitle", ProjectTitle },
                        { "CustomReturnParameter", "SelectedProject" }
                    };
                    await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters);
                }
            }
            catch (Exception ex)
            {
               await ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Returns true only when a pending order was resumed and step two was opened. If the
        /// stored NIT differs from the NIT of the order's account, the order is deleted without
        /// asking; declining the prompt also deletes it and resets the titles.
        /// </summary>
        private async Task<bool> ValidateResumeOrder()
        {
            OrderCoordinator order = _orderService.GetCurrentOrder();
            if (order != null && order.Step > 1)
            {
                var currentNit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
                if (currentNit != order.Account.NIT.Trim())
                {
                    _orderService.DeleteOrder();
                    return false;
                }

                await Task.Yield();
                var confirm = await DialogsComponent.Confirm("Hay una orden en curso, ¿desea continuarla?", "Si", "No");

                if (confirm)
                {
                    return await RedirectStepTwo();
                }
                else
                {
                    _orderService.DeleteOrder();

                    ProjectSelected = "Seleccionar";
                    AddressSelected_Title = "Seleccionar";
                }
            }

            return false;
        }

        /// <summary>
        /// Restores the selections from the order and passes its Step as "RestoreStep"; returns
        /// false when there is no order past step one, when the product count is zero, or when an
        /// exception is handled.
        /// </summary>
        private async Task<bool> RedirectStepTwo()
        {
            var order = _orderService.GetCurrentOrder();
            if (order != null && order.Step > 1)
            {
                INavigationParameters reloadParameter = new NavigationParameters();
                reloadParameter.Add("RestoreStep", order.Step);

                SetReloadedAddress();

                using (LoadingComponent.Show())
                {
                    try
                    {
                        // GetProductsAsync reads AddressSelected, which SetReloadedAddress has
                        // just set from the order.
                        var countProducts = await GetProductsAsync();

                        if (countProducts > 0)
                        {
                            await NavigationService.NavigateAsync("CementStepTwoPage", reloadParameter);
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        await ExceptionHelper.Handle(ex, this);
                    }
                }
            }

            return false;
        }

        private async void SelectAddressEvent()
        {
            if (AccountSelected is not null && _addressByAccountCount > 0)
            {
                if (_addressByAccountCount > 1)
                {
                    var allAccounts = _accountService.GetAccountChildren(AccountSelected.Client, true);
                    
                    // Children are mapped to ProjectViewModel because the "AddressSelected" branch
                    // of OnNavigatedTo expects that type.
                    var addresses = _mapper.Map<System.Collections.Generic.List<ProjectViewModel>>(allAccounts);
                    var parameters = new NavigationParameters
                    {
                        { "AccountList", addresses },
                        { "ProjectTitle", "Selecciona una dirección" },
                        { "CustomReturnParameter", "AddressSelected" }
                    };

                    await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters);
                }
            }
        }

        private async void NextPageEvent()
        {
            if (NextPageEnabled)
            {
                try
                {
                    // Products are counted before the order is updated; when the count is zero,
                    // GetProductsAsync has already shown a message and no navigation happens.
                    var countProducts = await GetProductsAsync();
                    _orderService.GetCurrentOrder().AccountParent = AccountSelected;
                    _orderService.GetCurrentOrder().Account = AddressSelected;

                    // Step is raised to 1 only when lower, so a higher step already stored in the
                    // order is kept.
                    if (_orderService.GetCurrentOrder().Step < 1)
                    {
                        _orderService.GetCurrentOrder().Step = CURRENT_STEP;
                    }

                    if (countProducts > 0)
                    {
                        _orderService.UpdateOrder();

                        await NavigationService.NavigateAsync("CementStepTwoPage");

                        // The format receives the project's Client twice, then its Municipality.
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TrackEvent, string.Format(AppCenterLogMessage.ProjectContinueEvent, AccountSelected.Client, AccountSelected.Client, AccountSelected.Municipality));
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.Handle(ex, this);
                }
            }
        }

        /// <summary>
        /// A parent account alone leaves Next disabled; a stored Account with a Client code enables
        /// it. The title here uses AddresOne as stored, without the trimming done elsewhere.
        /// </summary>
        private void SetReloadedAddress()
        {
            OrderCoordinator order = _orderService.GetCurrentOrder();
            if (order != null)
            {
                if (order.AccountParent != null && !string.IsNullOrEmpty(order.AccountParent.Client))
                {
                    AccountSelected = order.AccountParent;
                    ProjectSelected = AccountSelected.Name.Trim();
                    NextPageEnabled = false;
                }

                if (order.Account != null && !string.IsNullOrEmpty(order.Account.Client))
                {
                    AddressSelected = order.Account;
                    AddressSelected_Title = AddressSelected.AddresOne;
                    NextPageEnabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the cached product count for the address; when it is zero the current order is
        /// deleted and products are fetched from the order service instead. A response with no
        /// products or no product types raises GeneralException, shown as an alert, and the method
        /// then returns 0; other exceptions are passed to ExceptionHelper and also yield 0.
        /// </summary>
        private async Task<int> GetProductsAsync()
        {
            int productsCount = 0;
            ProductListModel products = new ProductListModel();
            try
            {
                using (LoadingComponent.Show())
                {
                    productsCount = _productService.GetProductsCount(AddressSelected.Client);
                    if (productsCount == 0)
                    {
                        _orderService.DeleteOrder();
    
                        products = await _orderService.GetProductByAccountAsync(AccountSelected, AddressSelected);
                        
                        if (products == null || products.Products.Count == 0 || products.ProductTypes.Count == 0)
                        {
                            throw new GeneralException(Messages.NoProductsInAccount);
                        }

                        productsCount = products.Products.Count;
                    }
                }
            }
            catch (GeneralException ex)
            {
                await DialogsComponent.Alert(ex.Message, "Aceptar");
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            
            return productsCount;
        }

        /// <summary>
        /// Shows the order-section alert when it is active: ModalTypeID 1 shows text only, 2 an
        /// image only, 3 and 4 text with image, and any other value shows nothing. Failures are
        /// reported as an alert with the exception message.
        /// </summary>
        private async void OrderTabSelected()
        {
            try
            {
                var alert = await _alertsService.GetGeneralAlerts(AlertSectionEnum.OrderSection);

                if (alert.AlertState)
                {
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

                            DialogsComponent.MirelorAlert(alert.ModalText);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                await DialogsComponent.Alert(ex.Message);
            }
        }
        #endregion


        #region Properties
        /// <summary>
        /// Each property setter returns early on an equal value, so change notifications are raised
        /// only on real changes.
        /// </summary>
        private bool _addAddressAllowed;
        public bool AddAddressAllowed
        {
            get => _addAddressAllowed;
            set
            {
                if (_addAddressAllowed == value)
                    return;

                _addAddressAllowed = value;
                OnPropertyChanged();
            }
        }

        private bool _nextPageEnabled;
        public bool NextPageEnabled
        {
            get => _nextPageEnabled;
            set
            {
                if (_nextPageEnabled == value)
                    return;

                _nextPageEnabled = value;
                OnPropertyChanged();
            }
        }

        private string _projectSelected;
        public string ProjectSelected
        {
            get => _projectSelected;
            set
            {
                if (string.Equals(_projectSelected, value, StringComparison.Ordinal))
                    return;

                _projectSelected = value;
                OnPropertyChanged();
            }
        }

        private string _projectTitle;
        public string ProjectTitle
        {
            get => _projectTitle;
            set
            {
                if (string.Equals(_projectTitle, value, StringComparison.Ordinal))
                    return;

                _projectTitle = value;
                OnPropertyChanged();
            }
        }

        private string _addressClientSelected;
        /// <summary>
        /// Holds either the "Seleccionar" placeholder or the text of the chosen address, in the
        /// trimmed or formatted forms built by the selection paths.
        /// </summary>
        public string AddressSelected_Title
        {
            get => _addressClientSelected;
            set
            {
                if (string.Equals(_addressClientSelected, value, StringComparison.Ordinal))
                    return;

                _addressClientSelected = value;
                OnPropertyChanged();
            }
        }

        private AccountModel _accountSelected;
        public AccountModel AccountSelected
        {
            get => _accountSelected;
            set
            {
                // Uses object.Equals, so two null values count as equal and the account type's own
                // equality decides otherwise.
                if (Equals(_accountSelected, value))
                    return;

                _accountSelected = value;
                OnPropertyChanged();
            }
        }

        private AccountModel _addressSelected;
        public AccountModel AddressSelected
        {
            get => _addressSelected;
            set
            {
                if (Equals(_addressSelected, value))
                    return;

                _addressSelected = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Static, so it outlives any single instance and is shared by the Contains check in
        /// Initialize.
        /// </summary>
        private static SubscriptionToken _subscriptionToken;

        #endregion
    }
}
