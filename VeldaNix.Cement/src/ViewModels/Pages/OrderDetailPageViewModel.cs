/*
 * Drives an order-detail screen. It loads one order through the modify-order service, copies the
 * header into formatted bindable strings, and maps the order lines into per-product view models
 * whose cancel, modify and dispatch events call back into this class. Initialize runs OnLoad,
 * which fetches the detail and resolves the account, then hooks a ModifyToMinOrderDataTransformer
 * into the minimum-order service and asks for novelty alerts before the product list is built. The
 * modify-order service is shared state: the constructor attaches handlers to its message,
 * back-navigation and reload events, and several handlers re-read its current order detail after
 * acting on it. Navigation parameters arriving back at the page, such as MinOrderService and
 * OrderModifyed, move the screen between the availability-check, must-confirm and confirmed states
 * held in IsAvailabilityEnabled, HasToConfirm and IsConfirmed.
 */
using AutoMapper;
using Domain.Cemento.Request.NoveltyAlerts;
using Domain.Cemento.Response.NoveltyAlerts;
using Domain.Cemento.Services;
using Domain.Request.MinimumOrder;
using Domain.Response;
using VeldaNix.Cement.Utils.DataParty;
using VeldaNix.Cement.Views.Pages;
using LibraryShared.Cement.Classes.Enums.ConsultOrder;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Classes;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.Classes.Services;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using LibraryShared.Views.Partials;
using Newtonsoft.Json;
using Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Application = Xamarin.Forms.Application;
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Common.Base.Dependencies.Mapper;
using Common.Base.Exceptions;
using Common.Base.Helper;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Constants.Base;
using Device = Xamarin.Forms.Device;
using Domain.Cemento.Models;
using Domain.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using TypeEvent = Common.Shared.Classes.Helpers.TypeEvent;
using Common.Base.Dependencies.Preferences;
using Prism.Events;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;

namespace VeldaNix.Cement.ViewModels.Pages
{
    /// <summary>
    /// Prism page view model. NavigationService, IsBusy and the property-change helpers used below
    /// come from ViewModelBase.
    /// </summary>
    public class OrderDetailPageViewModel : ViewModelBase
    {
        private readonly IEventAggregator _evenAgregator;
        private readonly IModifyOrderService _modifyOrderService;
        private IAccountService _accountService;
        private IMapper _mapper;
        private IMinimumOrderService _minimumOrderService;
        private IOrderService _orderService;
        private IUserPreferencesDependency _preferences;
        private LibraryShared.Classes.Dependencies.IFirebaseDependency _firebaseDependency;
        /// <summary>
        /// The account used for novelty alerts, scheduling and the client code of the repeat-order
        /// lookup. It comes from the SelectedAccount navigation parameter, or from a fresh account
        /// sync when that parameter is absent or null.
        /// </summary>
        private AccountModel SelectedAccount;
        private PayOnLineService _payOnLineService;
        /// <summary>
        /// Holds the ObservableCollection built by UpdateProducts. It is set to null at the start
        /// of each rebuild.
        /// </summary>
        private ICollection _products;
        private Domain.Response.GetOrderDetailResponseModel _orderDetail;
        /// <summary>
        /// Starts true and is set false only by CancelOrder, when no line is left without a
        /// confirmed cancel. GoBack reads it to decide whether to leave the page.
        /// </summary>
        private bool _hasProducts = true;
        private IAlertsService _noveltyAlertService;
        /// <summary>
        /// Set only in OnLoad when an OrderSelected parameter is present. It feeds the DataParty
        /// tracking calls in ModifyOrder, CancelAllOrder and Schedule.
        /// </summary>
        private AccountModel accountParent;

        public OrderDetailPageViewModel(INavigationService navigationService,
            IModifyOrderService modifyOrderService, IEventAggregator evenAgregator, IMapperDependency mapperDependency,
            IMinimumOrderService minimumOrderService,
            IWebCheckOutPaymentService webCheckOut,
            IAlertsService noveltyAlertService,
            IAccountService accountService,
            LibraryShared.Classes.Dependencies.IFirebaseDependency firebaseDependency,
            IOrderService orderService,
            IUserPreferencesDependency preferences) : base(navigationService)
        {
            _evenAgregator = evenAgregator;
            _modifyOrderService = modifyOrderService;
            _mapper = mapperDependency.GetMapper();
            _minimumOrderService = minimumOrderService;
            _orderService = orderService;
            _preferences = preferences;
            _firebaseDependency = firebaseDependency;
            _noveltyAlertService = noveltyAlertService;
            _accountService = accountService;

            // The payment service gets ShowPayMessge as its message callback. Any prompt it raises
            // therefore closes the loader first, then shows either a plain alert or a yes/no
            // confirm.
            _payOnLineService = new PayOnLineService(webCheckOut, navigationService, new Domain.Services.ShowMessageHandler(ShowPayMessge));

            // Each handler is removed before it is added, so this instance never holds more than
            // one subscription of each handler on the service.
            _modifyOrderService.ShowMessage -= ShowMessge;
            _modifyOrderService.ShowMessage += ShowMessge;
            _modifyOrderService.ShowExceptionMessage -= ShowExceptionMessage;
            _modifyOrderService.ShowExceptionMessage += ShowExceptionMessage;
            _modifyOrderService.GoBack -= GoBackViewController;
            _modifyOrderService.GoBack += GoBackViewController;
            _modifyOrderService.ReloadData -= ReloadData;
            _modifyOrderService.ReloadData += ReloadData;
        }

        /// <summary>
        /// Raised by the modify-order service. It refetches the order by its current number with
        /// the parent account's client and refreshes only the header strings; the product list is
        /// not rebuilt here. The isEditing flag is not read. Because the method is async void,
        /// exceptions are handled inside it.
        /// </summary>
        private async void ReloadData(bool isEditing)
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // Needs OrderDetail to be loaded already, because the order number is taken
                    // from its header.
                    OrderDetail = await _modifyOrderService.GetDetailOrder(OrderDetail.Header.OrderNumber, _accountService.GetAccountParent().Client);
                    UpdateOrder();
                }

            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Recorded from the parameters in both Initialize and OnNavigatedTo.
        /// </summary>
        private Prism.Navigation.NavigationMode _navigationMode;
        public Prism.Navigation.NavigationMode NavigationMode
        {
            get => _navigationMode;
            set
            {
                if (_navigationMode == value)
                {
                    return;
                }

                _navigationMode = value;
                OnPropertyChanged();
            }
        }

        private string _selectedOrder;
        public string SelectedOrder
        {
            get => _selectedOrder;
            set
            {
                if (string.Equals(_selectedOrder, value, StringComparison.Ordinal))
                {
                    return;
                }

                _selectedOrder = value;
                OnPropertyChanged();
            }
        }

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }

                _title = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Equals here catches a reassignment of the same instance. Callers set null first and then
        /// the service's current detail, so a change notification is raised even when the service
        /// hands back the same object.
        /// </summary>
        public Domain.Response.GetOrderDetailResponseModel OrderDetail
        {
            get => _orderDetail;
            set
            {
                if (Equals(_orderDetail, value))
                {
                    return;
                }

                SetProperty(ref _orderDetail, value);
            }
        }

        /// <summary>
        /// Handles the parameters passed when the app navigates back to this page. Each branch
        /// reloads the detail from the modify-order service and sets the confirmation flags for
        /// that return path.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            NavigationMode = parameters.GetNavigationMode();
            try
            {
                // Forwards all parameters to ConfirmSchedulingPage. The return inside the try
                // skips the base.OnNavigatedTo call at the end of the method.
                if (parameters.ContainsKey("ConfirmSchedule"))
                {
                    var result = await NavigationService.NavigateAsync("ConfirmSchedulingPage", parameters);
                    return;
                }
                // Comes back from MinOrderPopupPage. The returned service replaces the current
                // one, availability is checked, and the list shows only lines without a confirmed
                // cancel. The screen then enters the must-confirm state: HasToConfirm is true,
                // IsConfirmed is false and the availability button is off.
                if (parameters.TryGetValue("MinOrderService", out IMinimumOrderService service))
                {
                    using (LoadingComponent.Show())
                    {
                        _minimumOrderService = service;
                        await _modifyOrderService.CheckAvailability();
                        OrderDetail = null;
                        OrderDetail = _modifyOrderService.GetCurrentOrderDetail();
                        UpdateOrder();
                        UpdateProducts(OrderDetail.Details.Where(resp => !resp.CancelConfirmed).ToList());
                        IsAvailabilityEnabled = false;
                        HasToConfirm = true;
                        IsConfirmed = !HasToConfirm;
                    }
                }
                // Sent by GoBackViewController. True means a line was edited, so availability must
                // be checked again before confirming. False puts the screen back in the confirmed
                // state.
                if (parameters.TryGetValue("OrderModifyed", out bool modifyed))
                {
                    if (modifyed)
                    {
                        IsAvailabilityEnabled = true;
                        HasToConfirm = false;
                        IsConfirmed = false;
                        OrderDetail = null;
                        OrderDetail = _modifyOrderService.GetCurrentOrderDetail();
                        UpdateOrder();
                        UpdateProducts(OrderDetail.Details.Where(resp => !resp.CancelConfirmed).ToList());
                        _firebaseDependency.SendEvent("Consulta pedidos Cemento", AppCenterLogMessage.ProductEditedModifCancelTrackEvent);
                        // Logs the description of the line the service recorded as LineEdited.
                        _firebaseDependency.SendEvent("Consulta pedidos Cemento", string.Format(AppCenterLogMessage.ProductEditedModifCancelDetailTrackEvent,
                            _modifyOrderService.LineEdited.ProductDesc));
                    }
                    else
                    {
                        IsAvailabilityEnabled = false;
                        IsConfirmed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Syncs accounts first, so the parent account returned reflects the latest sync.
        /// </summary>
        private async Task<AccountModel> SetAccount()
        {
            await _accountService.SyncAccounts();
            return _accountService.GetAccountParent();
        }

       


        /// <summary>
        /// Each read of the property creates a new AsyncCommand; the IsBusy check in the handler
        /// blocks overlapping runs.
        /// </summary>
        public ICommand VerifyAvailabilityCommand
        {
            get => new AsyncCommand(VerifyAvailability);
        }

        /// <summary>
        /// Validates the minimum order first. A true result means an adjustment is required, so the
        /// popup is opened with this service. Otherwise availability is checked, the detail is
        /// reloaded and the screen waits for confirmation.
        /// </summary>
        private async Task VerifyAvailability()
        {
            if (IsBusy) { return; }

            try
            {
                IsBusy = true;

                bool result;

                using (LoadingComponent.Show())
                {
                    result = await _minimumOrderService.ValidateMinimumOrder();
                    IsAdjustRequired = result;

                    // Makes the rest of the method resume asynchronously, so the UI gets a turn
                    // after IsAdjustRequired changes.
                    await Task.Yield();

                    if (IsAdjustRequired)
                    {
                        IsAvailabilityEnabled = true;
                        // IsAvailabilityEnabled was just set true, so IsConfirmed becomes false
                        // until the popup flow returns.
                        IsConfirmed = !IsAvailabilityEnabled;

                        var parameters = new NavigationParameters();
                        parameters.Add("MinOrderService", _minimumOrderService);
                        var navigationResult = await NavigationService.NavigateAsync("MinOrderPopupPage", parameters);
                    }
                    else
                    {
                        IsAvailabilityEnabled = false;

                        // IsConfirmed is set here, but it always ends false in this branch,
                        // because HasToConfirm is set true after the availability check and
                        // IsConfirmed takes its negation.
                        if (!HasToConfirm)
                        {
                            IsConfirmed = true;
                        }

                        using (LoadingComponent.Show())
                        {
                            await _modifyOrderService.CheckAvailability();
                            OrderDetail = null;
                            OrderDetail = _modifyOrderService.GetCurrentOrderDetail();
                            UpdateOrder();
                            UpdateProducts(OrderDetail.Details.Where(resp => !resp.CancelConfirmed).ToList());
                            HasToConfirm = true;
                            IsConfirmed = !HasToConfirm;
                            _firebaseDependency.SendEvent("Consulta pedidos Cemento", AppCenterLogMessage.CheckAvailabilityTrackEvent);
                            var aditionalInformation = new Dictionary<string, string>();
                            // The order number is JSON-serialized, so a string value is stored
                            // with its quotes in the analytics property.
                            aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderDetail.Header.OrderNumber));
                            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.CheckAvailabilityEvent, aditionalInformation);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// Async void. OnLoad catches its own exceptions, so none escape this override.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            NavigationMode = parameters.GetNavigationMode();
            await OnLoad(parameters);
        }

        /// <summary>
        /// Loads the order and account, sets up minimum-order data and novelty alerts, and builds
        /// the product list. Every step runs inside a loader and shares one exception handler.
        /// </summary>
        private async Task OnLoad(INavigationParameters parameters)
        {
            await Task.Yield();
            using (LoadingComponent.Show())
            {
                try
                {
                    // A single transformer instance is given both to the minimum-order service as
                    // its observer and to the novelty-alert request.
                    var transformer = new ModifyToMinOrderDataTransformer(_modifyOrderService);

                    if (parameters.TryGetValue("OrderSelected", out string orderNumber))
                    {
                        accountParent = _accountService.GetAccountParent();

                        DataPartyHelper.TrackingDataParty(MasterPageEnum.EmptyPage, "ConsultHomePage", "CONSULTAR PEDIDO",
                            DataPartyAccountUtil.GetDataPartyAccountModel(accountParent));

                        SelectedOrder = orderNumber;
                        Title = $"Pedido #{orderNumber}";
                        using (LoadingComponent.Show())
                        {
                            OrderDetail = await _modifyOrderService.GetDetailOrder(orderNumber, accountParent.Client);
                            // A null detail ends OnLoad here. Account resolution, minimum-order
                            // setup and the product list are all skipped.
                            if (OrderDetail == null)
                            {
                                return;
                            }

                            // GlobalStatus is null when no known state has the header's
                            // GlobalStatus id; UpdateProducts then marks no line canceled on that
                            // basis.
                            GlobalStatus = OrderGlobalStateEnum.GetStatesList
                                .FirstOrDefault(state => state.StateId == OrderDetail.Header.GlobalStatus);
                        }
                    }
                    // A non-null account parameter is used as is. A null value or a missing key
                    // both fall back to a fresh account sync.
                    if (parameters.TryGetValue("SelectedAccount", out AccountModel account))
                    {
                        if (account != null)
                        {
                            SelectedAccount = account;
                        }
                        else
                        {
                            SelectedAccount = await SetAccount();
                        }
                    }
                    else
                    {
                        SelectedAccount = await SetAccount();
                    }

                    await Task.Yield();
                    using (LoadingComponent.Show())
                    {
                        // UpdateOrder reads OrderDetail.Header directly, so this step expects a
                        // detail to be loaded.
                        UpdateOrder();
                        // The observer is set before GetInitialData, so the data it loads goes
                        // through the transformer.
                        _minimumOrderService.MinimumOrderObserver = transformer;
                        await _minimumOrderService.GetInitialData();
                        // The product list is first built inside GetNoveltyNotification, together
                        // with any product alert.
                        await GetNoveltyNotification(transformer);
                    }

                    // The null-conditional on the service lets the property serialize as null
                    // instead of throwing.
                    AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.View, nameof(OrderDetailPage), new Dictionary<string, string>
                    {
                        { "PromiseOrigin", JsonConvert.SerializeObject(_minimumOrderService?.PromiseOriginResponseModel) },
                        { "SelectedAccount", JsonConvert.SerializeObject(SelectedAccount) }
                    });
                }
                catch (Exception ex)
                {
                    await ExceptionHelper.Handle(ex, this);
                }
            }
        }

        #region Values
        /// <summary>
        /// Private setter; only OnLoad assigns it, from the order header's global status id.
        /// </summary>
        private LibraryShared.Cement.Classes.Enums.ConsultOrder.GlobalState _globalStatus;
        public LibraryShared.Cement.Classes.Enums.ConsultOrder.GlobalState GlobalStatus
        {
            get => _globalStatus;
            private set
            {
                if (Equals(_globalStatus, value))
                {
                    return;
                }

                _globalStatus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The "--" placeholders are shown until UpdateOrder fills these fields.
        /// </summary>
        private string _status = "--";
        public string Status
        {
            get => _status;
            set
            {
                if (string.Equals(_status, value, StringComparison.Ordinal))
                {
                    return;
                }

                _status = value;
                OnPropertyChanged();
            }
        }

        private string _orderDate = "--";
        public string OrderDate
        {
            get => _orderDate;
            set
            {
                if (string.Equals(_orderDate, value, StringComparison.Ordinal))
                {
                    return;
                }

                _orderDate = value;
                OnPropertyChanged();
            }
        }
        private string _payCondition = "--";
        public string PayCondition
        {
            get => _payCondition;
            set
            {
                if (string.Equals(_payCondition, value, StringComparison.Ordinal))
                {
                    return;
                }

                _payCondition = value;
                OnPropertyChanged();
            }
        }

        private string _deliveredPercent = "--";
        public string DeliveredPercent
        {
            get => _deliveredPercent;
            set
            {
                if (string.Equals(_deliveredPercent, value, StringComparison.Ordinal))
                {
                    return;
                }

                _deliveredPercent = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True while an availability check is still needed, for example after a line edit or when
        /// the minimum order needs an adjustment.
        /// </summary>
        private bool _isAvailabilityEnabled = false;
        public bool IsAvailabilityEnabled
        {
            get => _isAvailabilityEnabled;
            set
            {
                if (_isAvailabilityEnabled == value)
                {
                    return;
                }

                _isAvailabilityEnabled = value;
                OnPropertyChanged();
            }
        }

        private bool _isAdjustRequired = false;
        public bool IsAdjustRequired
        {
            get => _isAdjustRequired;
            set
            {
                if (_isAdjustRequired == value)
                {
                    return;
                }

                _isAdjustRequired = value;
                OnPropertyChanged();
            }
        }




        /// <summary>
        /// True after a successful availability check, until ConfirmOrder sends the modification.
        /// GoToPay refuses to pay while it is true.
        /// </summary>
        private bool _hasToConfirm = false;
        public bool HasToConfirm
        {
            get => _hasToConfirm;
            set
            {
                if (_hasToConfirm == value)
                {
                    return;
                }

                _hasToConfirm = value;
                OnPropertyChanged();
            }
        }

        private bool _visibleFreight = false;
        public bool VisibleFreight
        {
            get => _visibleFreight;
            set
            {
                if (_visibleFreight == value)
                {
                    return;
                }

                _visibleFreight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts true and is recomputed by most flows. GoToPay sets it to the negation of
        /// HasToConfirm before deciding whether to pay.
        /// </summary>
        private bool _isConfirmed = true;
        public bool IsConfirmed
        {
            get => _isConfirmed;
            set
            {
                if (_isConfirmed == value)
                {
                    return;
                }

                _isConfirmed = value;
                OnPropertyChanged();
            }
        }

        private bool _isPaid = false;
        public bool IsPaid
        {
            get => _isPaid;
            set
            {
                if (_isPaid == value)
                {
                    return;
                }

                _isPaid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Computed by UpdateProducts from the number of product lines.
        /// </summary>
        private int _customHeight;
        public int CustomHeight
        {
            get => _customHeight;
            set
            {
                if (_customHeight == value)
                {
                    return;
                }

                _customHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The first alert in the priority list returned for the account, or null when the list is
        /// empty.
        /// </summary>
        private AlertMessageModel _noveltyAlertPriority;
        public AlertMessageModel NoveltyAlertPriority
        {
            get => _noveltyAlertPriority;
            set
            {
                if (Equals(_noveltyAlertPriority, value))
                {
                    return;
                }

                _noveltyAlertPriority = value;
                OnPropertyChanged();
            }
        }

        private bool _payDetailIsExpanded = false;
        public bool PayDetailIsExpanded
        {
            get => _payDetailIsExpanded;
            set
            {
                if (_payDetailIsExpanded == value)
                {
                    return;
                }

                _payDetailIsExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// These totals are formatted from the header amounts by FormatHelper.FormatPrice in
        /// UpdateOrder.
        /// </summary>
        private string _orderSubTotal;
        public string OrderSubTotal
        {
            get => _orderSubTotal;
            private set
            {
                if (string.Equals(_orderSubTotal, value, StringComparison.Ordinal))
                {
                    return;
                }

                _orderSubTotal = value;
                OnPropertyChanged();
            }
        }
        private string _orderIVA;
        public string OrderIVA
        {
            get => _orderIVA;
            private set
            {
                if (string.Equals(_orderIVA, value, StringComparison.Ordinal))
                {
                    return;
                }

                _orderIVA = value;
                OnPropertyChanged();
            }
        }
        private string _orderFreight;
        public string OrderFreight
        {
            get => _orderFreight;
            private set
            {
                if (string.Equals(_orderFreight, value, StringComparison.Ordinal))
                {
                    return;
                }

                _orderFreight = value;
                OnPropertyChanged();
            }
        }

        private string _orderDownload;
        public string OrderDownload
        {
            get => _orderDownload;
            private set
            {
                if (string.Equals(_orderDownload, value, StringComparison.Ordinal))
                {
                    return;
                }

                _orderDownload = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Bound to the product list. SetProperty raises the change when UpdateProducts swaps in
        /// null and then the new collection.
        /// </summary>
        public ICollection Products
        {
            get => _products;
            set
            {
                if (Equals(_products, value))
                {
                    return;
                }

                SetProperty(ref _products, value);
            }
        }

        /// <summary>
        /// Each getter returns a new DelegateCommand around an async handler. The command does not
        /// await the handler, so the IsBusy checks inside the handlers are what stop overlapping
        /// runs.
        /// </summary>
        public ICommand GoToPayCommand
        {
            get => new DelegateCommand(async () => await GoToPay());
        }

        public ICommand CancelAllOrderCommand
        {
            get => new DelegateCommand(async () => await CancelAllOrder());
        }

        public ICommand RepeatOrderCommand
        {
            get => new DelegateCommand(async () => await RepeatOrdder());
        }

        public ICommand ScheduleCommand
        {
            get => new DelegateCommand(async () => await Schedule());
        }

        public ICommand ConfirmOrderCommand
        {
            get => new DelegateCommand(async () => await ConfirmOrder());
        }

        /// <summary>
        /// Copies the header of OrderDetail into display strings. Status shows the blocked message
        /// only when CreditStatusDesc equals LockOrderCode. Amounts pass through FormatPrice, and
        /// freight is visible only when it is above zero.
        /// </summary>
        private void UpdateOrder()
        {
            Status = OrderDetail?.Header.CreditStatusDesc == CementoConstants.LockOrderCode ? Messages.OrderStateBlock : Messages.OrderStateConfirm;
            OrderDate = OrderDetail?.Header.DateOrder.ToString("dd/MM/yyyy");
            PayCondition = OrderDetail.Header.PayConditionDesc.Trim();
            // P0 formats a fraction as a whole percent, so 0.5 shows as fifty percent with no
            // decimals; the symbol and spacing depend on the current culture.
            DeliveredPercent = _modifyOrderService.DeliveredPercent?.ToString("P0");
            VisibleFreight = OrderDetail.Header.Freight > 0;
            OrderFreight = FormatHelper.FormatPrice(OrderDetail.Header.Freight);
            OrderSubTotal = FormatHelper.FormatPrice(OrderDetail.Header.NetoAmount);
            OrderIVA = FormatHelper.FormatPrice(OrderDetail.Header.TaxAmount);
            OrderDownload = FormatHelper.FormatPrice(OrderDetail.Header.Unload);
        }

        /// <summary>
        /// Rebuilds the product list from the given lines. It maps them to OrderDetailViewModel,
        /// sets per-line flags, wires each line's events to this class and attaches the alert
        /// message to the matching product code. Height is count × 300 + 80, so three lines give
        /// 980.
        /// </summary>
        private void UpdateProducts(List<Domain.Response.OrderDetailModel> list, ProductAlertsModel alert = null)
        {
            Products = null;
            var products = _mapper.Map<List<OrderDetailViewModel>>(list);
            products.ForEach(product =>
            {
                // A line counts as granel when its upper-cased description contains GRANEL
                // anywhere.
                product.IsGranel = product.Order.ProductDesc.ToUpper().Contains("GRANEL");
                product.SelectedOrder = SelectedOrder;
                // A global state id of 0 marks every line as canceled. When GlobalStatus is not
                // set, no line is marked canceled by it.
                product.IsCanceled = GlobalStatus?.StateId == 0;
                // Handlers are removed before they are added, so a view model mapped again keeps
                // at most one subscription of each handler from this instance.
                product.Cancel -= CancelOrder;
                product.Modify -= ModifyOrder;
                product.Cancel += CancelOrder;
                product.Modify += ModifyOrder;
                product.GoToDispatch -= Go_To_Dispatch;
                product.GoToDispatch += Go_To_Dispatch;

                // A line flagged IsCancelLine is shown as canceled whatever the global state is.
                if (product.Order.IsCancelLine)
                {
                    product.IsCanceled = true;
                }

                // Only one product alert is passed in. Its first message goes to the line or lines
                // whose ProductCode matches.
                if (alert != null && alert.ProductCode.Equals(product.Order.ProductCode))
                {
                    product.Order.NoveltyAlertMessage = alert?.Message?.FirstOrDefault();
                }
            });
            Products = new ObservableCollection<OrderDetailViewModel>(products);
            CustomHeight = (Products as ObservableCollection<OrderDetailViewModel>).Count * 300 + 80;
        }

        /// <summary>
        /// Opens DispatchStatusPage with the order number, the whole detail, the selected line and
        /// its granel flag.
        /// </summary>
        private async Task Go_To_Dispatch(OrderDetailViewModel model)
        {
            NavigationParameters parameters = new NavigationParameters
            {
                { "NumOrder" , model.SelectedOrder },
                { "OrderSelected" , OrderDetail },
                { "Product" , model.Order},
                { "IsGranel", model.IsGranel}
            };
            var aditionalInformation = new Dictionary<string, string>();
            aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(model.SelectedOrder));
            aditionalInformation.Add("ProductCode", JsonConvert.SerializeObject(model.Order.ProductCode));
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.ViewDispatchEvent, aditionalInformation);
            await NavigationService.NavigateAsync("DispatchStatusPage", parameters);
        }

        /// <summary>
        /// Asks for confirmation, cancels the line through the service and marks it CancelConfirmed
        /// in the reloaded detail. It then rebuilds the list from the lines still active, or flags
        /// that none remain.
        /// </summary>
        private async Task CancelOrder(Domain.Response.OrderDetailModel model)
        {
            var confirmResult = await DialogsComponent.Confirm("¿Estás seguro de cancelar éste producto? Una vez eliminado no podrás recuperarlo.", "Si", "No");
            if (confirmResult)
            {
                using (LoadingComponent.Show())
                {
                    try
                    {
                        await _modifyOrderService.CancelLineOrder(model);

                        // The current detail is re-read from the service after the cancel (a reload
                        // after an earlier cancel holds new objects), so the cancelled line is
                        // matched by its position.
                        OrderDetail = _modifyOrderService.GetCurrentOrderDetail();
                        var validateOrder = OrderDetail?.Details.Where(m => m.NumPosition == model.NumPosition).FirstOrDefault();
                        if (validateOrder != null)
                        {
                            ((Domain.Response.OrderDetailModel)validateOrder).CancelConfirmed = true;
                        }

                        // Lines with a confirmed cancel are left out. When none remain,
                        // _hasProducts becomes false and the list is not rebuilt, because GoBack
                        // will leave the page.
                        var orderDetail = OrderDetail?.Details.Where(resp => !resp.CancelConfirmed).ToList();
                        if (!orderDetail.Any())
                        {
                            _hasProducts = false;
                            validateOrder = null;
                            orderDetail = null;
                        }
                        else
                        {
                            UpdateProducts(orderDetail);
                        }

                        var aditionalInformation = new Dictionary<string, string>();
                        aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderDetail.Header.OrderNumber));
                        aditionalInformation.Add("ProductCode", JsonConvert.SerializeObject(model.ProductCode));
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.CancelProductEvent, aditionalInformation);

                        // Navigates away only when no products remain; otherwise the page stays
                        // with the rebuilt list.
                        await GoBack();
                        
                    }
                    catch (Exception ex)
                    {
                        await ExceptionHelper.Handle(ex, this);
                    }
                }
            }
        }

        /// <summary>
        /// Clears any open popups, then returns with ReloadOrderList set so the previous page
        /// reloads its orders.
        /// </summary>
        private async Task GoBack()
        {
            if (!_hasProducts)
            {
                await NavigationService.ClearPopupStackAsync();
                NavigationParameters parameters = new NavigationParameters
                {
                    { "ReloadOrderList", true }
                };
                await NavigationService.GoBackAsync(parameters);
            }
        }

        /// <summary>
        /// Opens EditProductPopupPage with the line and the shared modify-order service. When that
        /// service raises GoBack, GoBackViewController returns here with OrderModifyed, which
        /// OnNavigatedTo handles.
        /// </summary>
        private async Task ModifyOrder(Domain.Response.OrderDetailModel model)
        {
            using (LoadingComponent.Show())
            {
                NavigationParameters parameters = new NavigationParameters
                {
                    { "OrderDetail", model },
                    { "ModifyService", _modifyOrderService }
                };

                var result = await NavigationService.NavigateAsync("EditProductPopupPage", parameters);

                DataPartyHelper.TrackingDataParty(MasterPageEnum.EmptyPage, "EditProductPopupPage", "MODIFICAR PEDIDO",
                    DataPartyAccountUtil.GetDataPartyAccountModel(accountParent));
            }
        }

        /// <summary>
        /// Pays only when no confirmation is pending: IsConfirmed becomes the negation of
        /// HasToConfirm and gates the payment. The pay-to account uses the trimmed ship-to and
        /// sold-to codes from the header plus the company name and NIT stored in preferences.
        /// </summary>
        private async Task GoToPay()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;
            try
            {
                using (LoadingComponent.Show())
                {
                    if (HasToConfirm)
                    {
                        IsConfirmed = false;
                    }
                    else
                    {
                        IsConfirmed = true;
                    }

                    if (IsConfirmed)
                    {
                        WebCheckOutPaymentAccountRequest accountSelectedToPay = new WebCheckOutPaymentAccountRequest()
                        {
                            AccountCode = OrderDetail.Header.ShipToCode.Trim(),
                            AccountName = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_COMPANYNAME),
                            AccountNIT = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                            AccountParentCode = OrderDetail.Header.SoldToCode.Trim()
                        };

                        // The amount is turned into text with the current culture's default
                        // formatting.
                        _payOnLineService.OrderValue = OrderDetail.Header.Amount.ToString();
                        _payOnLineService.OrderNumber = OrderDetail.Header.OrderNumber;
                        _payOnLineService.SelectedAccount = accountSelectedToPay;

                        var aditionalInformation = new Dictionary<string, string>();
                        aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderDetail.Header.OrderNumber));
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.PaymenyConsultEvent, aditionalInformation);

                        await _payOnLineService.CreatePayment(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex: ex);
            }

            // Outside the try, yet still reached on failure, because the catch handles every
            // exception.
            IsBusy = false;
        }

        /// <summary>
        /// Cancels the whole order after a yes/no confirm. On success it shows a success alert and
        /// goes back with ReloadOrderList set. A false result leaves the page as it is without a
        /// message from this method.
        /// </summary>
        private async Task CancelAllOrder()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            var confirmResult = await DialogsComponent.Confirm("¿Estás seguro de cancelar ésta orden? Una vez eliminada no podrás recuperarla.", "Si", "No");
            if (confirmResult)
            {
                using (LoadingComponent.Show())
                {
                    var result = await _modifyOrderService.CancelOrder();
                    if (result)
                    {
                        // The loader is closed before the success alert and the back navigation;
                        // the using block disposes it again on exit.
                        LoadingComponent.Dispose();

                        NavigationParameters parameters = new NavigationParameters
                        {
                            { "ReloadOrderList", true }
                        };


                        var aditionalInformation = new Dictionary<string, string>();
                        aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(SelectedOrder));

                        DataPartyHelper.TrackingDataParty(MasterPageEnum.EmptyPage, nameof(OrderDetailPage), "CANCELAR PEDIDO",
                            DataPartyAccountUtil.GetDataPartyAccountModel(accountParent));

                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.CancelOrderEvent, aditionalInformation);

                        await DialogsComponent.Alert("Tu pedido se canceló exitosamente.", "Aceptar", null);
                        await NavigationService.GoBackAsync(parameters);
                    }
                }
            }

            IsBusy = false;
        }

        /// <summary>
        /// Fetches the order by number through the order service, replaces the stored order with
        /// the first result and its unload type, switches to the CementStepOnePage tab and
        /// publishes ReloadOrderEvent.
        /// </summary>
        private async Task RepeatOrdder()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            using (LoadingComponent.Show())
            {
                try
                {
                    var order = _modifyOrderService.GetCurrentOrderDetail();
                    var orderRepeat = await GetOrderRepeat(order.Header.OrderNumber);

                    // The stored order is deleted before the consulted one is saved, so the saved
                    // order replaces the previous one.
                    _orderService.DeleteOrder();

                    await _orderService.SaveOrderConsulted(orderRepeat.FirstOrDefault(), order.Header.UnLoadTypeDesc);
                    await NavigationService.SelectTabAsync("CementStepOnePage", null);
                    _evenAgregator.GetEvent<ReloadOrderEvent>().Publish();
                }
                catch (Exception ex)
                {
                    await ExceptionHelper.Handle(ex, this);
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Opens StepOneSchedulingPage with the current detail, the product list held in the
        /// service's repository and the selected account. Analytics and tracking are recorded after
        /// that navigation call returns.
        /// </summary>
        private async Task Schedule()
        {
            if (IsBusy)
            {
                return;
            }

            IsBusy = true;

            var parameter = new NavigationParameters
            {
                { "OrderToSchedule", OrderDetail },
                { "AllProducts", _modifyOrderService.ProductListInRepo },
                {"SelectedAccount", SelectedAccount}
            };

            await NavigationService.NavigateAsync("StepOneSchedulingPage", parameter);

            var aditionalInformation = new Dictionary<string, string>();
            aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderDetail.Header.OrderNumber));
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.ViewScheduleEvent, aditionalInformation);

            DataPartyHelper.TrackingDataParty(MasterPageEnum.EmptyPage, "StepOneSchedulingPage", "AGENDAMIENTO",
                DataPartyAccountUtil.GetDataPartyAccountModel(accountParent));
            IsBusy = false;
        }

        /// <summary>
        /// Sends the modification through the service. On success it ends the confirmation state,
        /// logs the event, goes back and then shows the order-modified alert.
        /// </summary>
        private async Task ConfirmOrder()
        {
            if (IsBusy)
            {
                return;
            }

            try
            {
                IsBusy = true;
                using (LoadingComponent.Show())
                {
                    // Confirmation state is cleared only after the request went through; a
                    // failure was already shown by the service.
                    if (!await _modifyOrderService.ModifyOrder())
                    {
                        return;
                    }
                    HasToConfirm = false;
                    IsConfirmed = !HasToConfirm;
                }

                _firebaseDependency.SendEvent("Consulta pedidos Cemento", AppCenterLogMessage.ConfirmEditTrackEvent);
                _firebaseDependency.SendEvent("Consulta pedidos Cemento", AppCenterLogMessage.ConfirmEditTrackEvent);
                var aditionalInformation = new Dictionary<string, string>();
                aditionalInformation.Add("OrderNumber", JsonConvert.SerializeObject(OrderDetail.Header.OrderNumber));

                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Track, AppCenterLogMessage.ConfirmEditEvent, aditionalInformation);

                await NavigationService.GoBackAsync();
                await DialogsComponent.Alert(Messages.OrderModified, "Aceptar", null);
            }
            catch (Exception ex)
            {
                ShowExceptionMessage(ex: ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Subscribed to the service's ShowExceptionMessage event and called from the catch blocks
        /// of GoToPay and ConfirmOrder. Origin and description are not used, and the task from
        /// ExceptionHelper.Handle is not awaited.
        /// </summary>
        public void ShowExceptionMessage(Exception ex, string origin = null, string description = null)
        {
            ExceptionHelper.Handle(ex, this);
        }

        /// <summary>
        /// Handler for the service's GoBack event. It goes back and passes the modified flag as
        /// OrderModifyed, which OnNavigatedTo reads on the page it returns to.
        /// </summary>
        private async Task GoBackViewController(bool modifyed = false)
        {
            using (LoadingComponent.Show())
            {
                NavigationParameters parameters = new NavigationParameters
                {
                    { "OrderModifyed", modifyed }
                };
                await NavigationService.GoBackAsync(parameters);
            }
        }

        /// <summary>
        /// Builds the detail request from the stored NIT and the order number. The client code is
        /// added only when an account is selected.
        /// </summary>
        public async Task<List<Domain.Response.GetOrderDetailResponseModel>> GetOrderRepeat(string numberOrder)
        {
            var getOrdersRequest = new Domain.Request.GetOrderDetailRequestModel();
            getOrdersRequest.Nit = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);
            getOrdersRequest.OrderNumber = numberOrder;
            if (SelectedAccount != null)
            {
                getOrdersRequest.ClientCode = SelectedAccount.Client;
            }

            var response = await _orderService.GetOrderDetail(getOrdersRequest);

            return response;
        }

        #endregion

        /// <summary>
        /// Runs on the main thread. It returns without building the product list when there is no
        /// account or no detail lines. For any delivery condition other than RETIRA, every detail
        /// line is sent to the alert service, and the first priority alert and the first product
        /// alert are kept.
        /// </summary>
        private async Task GetNoveltyNotification(ModifyToMinOrderDataTransformer dataTransformer)
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                if (SelectedAccount == null)
                {
                    return;
                }

                if (OrderDetail == null || OrderDetail.Details == null)
                {
                    return;
                }

                ProductAlertsModel productAlert = null;
                
                try
                {
                    if (OrderDetail.Header.ShipCondCode != DeliveryTypeEnum.RETIRA.Code)
                    {   
                        // All detail lines are sent, including lines whose cancel is confirmed.
                        List<NoveltyAlertsProductsRequest> products = new List<NoveltyAlertsProductsRequest>();
                        foreach (var product in OrderDetail.Details)
                        {
                            products.Add(new NoveltyAlertsProductsRequest()
                            {
                                ProductId = product.ProductCode,
                                ProductName = product.ProductDesc
                            });
                        }
                        var result = await _noveltyAlertService.GetAlertsByAccount(dataTransformer, SelectedAccount, products);
                        NoveltyAlertPriority = result.AlertPriority.FirstOrDefault();
                        productAlert = result.ProductAlerts.FirstOrDefault();
                    }
                }
                catch (Exception e)
                {
                    // A failed alert request is reported as a WSInvisibleError, with the account
                    // and the lines attached, and is not awaited. The product list is still built
                    // below, without an alert.
                    var properties = new Dictionary<string, string>
                    {
                        { "SelectedAccount", JsonConvert.SerializeObject(SelectedAccount) },
                        { "OrderDetails", JsonConvert.SerializeObject(OrderDetail.Details)}
                    };
                    _ = ExceptionHelper.Handle(new WSInvisibleError(e.Message), this, properties);
                }

                // Unlike the other callers, this call passes every detail line without filtering
                // out confirmed cancels.
                UpdateProducts(OrderDetail.Details, productAlert);
            });
        }

        /// <summary>
        /// Closes the loader so the alert stays visible, and runs the accept action once the alert
        /// is dismissed. The cancel action is not used.
        /// </summary>
        private async Task ShowMessge(string message, Action acceptAction = null, Action cancelAction = null)
        {
            LoadingComponent.Dispose();
            await DialogsComponent.Alert(message, "Aceptar", null);
            acceptAction?.Invoke();
        }

        /// <summary>
        /// With waitingRespons set, it returns the user's yes/no answer; otherwise it shows a plain
        /// alert and returns true.
        /// </summary>
        private async Task<bool> ShowPayMessge(string message, bool waitingRespons = false)
        {
            LoadingComponent.Dispose();
            if (waitingRespons)
                return await DialogsComponent.Confirm(message, "Si", "No");

            await DialogsComponent.Alert(message, "Aceptar", null);
            return true;
        }
    }
}
