/*
 * Drives the final confirmation step of a cement order. When the page is opened, it loads the
 * current order from the order service, fills the header labels for account, payment and delivery,
 * and shows product prices, either passed in or fetched. Submitting inserts the order. When the
 * response carries no order number but a duplicate number, the user chooses between placing the
 * order again or opening the existing order on the consult tab. A completed insert returns to the
 * root page with the result and the coordinator. _orderCoordinator is shared state: OnLoad sets it
 * and the later steps read it.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Helper;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Constants.Base;
using Domain.Cemento;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Request.NoveltyAlerts;
using Domain.Cemento.Response;
using Domain.Cemento.Response.NoveltyAlerts;
using Domain.Cemento.Services;
using Domain.Request.MinimumOrder;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Events;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Common;
using Prism.Events;
using Prism.Navigation;
using Prism.Navigation.TabbedPages;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LibraryOrder.Cement.ViewModels.Pages.StepFive
{
    public partial class CementStepFivePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Set in OnLoad rather than the constructor, so it is null until loading runs; GetHeader,
        /// InsertOrder, GetNoveltyNotification and the completion navigation all read it.
        /// </summary>
        private OrderCoordinator _orderCoordinator;
        private readonly IOrderService _orderService;
        private readonly IEventAggregator _evenAgregator;
        private readonly IAccountService _accountService;
        private readonly IFirebaseDependency _firebase;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IAlertsService _noveltyAlertService;
        private readonly IMapper _mapper;
        private bool _isContingency;
        private bool _visibleFreight;
        public bool IsContingency
        {
            get => _isContingency;
            set => SetProperty(ref _isContingency, value);
        }
        public bool VisibleFreight
        {
            get => _visibleFreight;
            set => SetProperty(ref _visibleFreight, value);
        }
        private Color _orangeWhenContingency;
        public Color OrangeWhenContingency
        {
            get => _orangeWhenContingency;
            set => SetProperty(ref _orangeWhenContingency, value);
        }
        private string _accountName;
        public string AccountName
        {
            get => _accountName;
            set => SetProperty(ref _accountName, value);
        }
        private string _accountTypeLabel;
        public string AccountTypeLabel
        {
            get => _accountTypeLabel;
            set => SetProperty(ref _accountTypeLabel, value);
        }
        private string _accountAddress;
        public string AccountAddress
        {
            get => _accountAddress;
            set => SetProperty(ref _accountAddress, value);
        }
        private string _downloadPrice;
        public string DownloadPrice
        {
            get => _downloadPrice;
            set => SetProperty(ref _downloadPrice, value);
        }
        private string _subTotal;
        public string SubTotal
        {
            get => _subTotal;
            set => SetProperty(ref _subTotal, value);
        }
        private string _totalToPay;
        public string TotalToPay
        {
            get => _totalToPay;
            set => SetProperty(ref _totalToPay, value);
        }
        private string _totalIva;
        public string TotalIva
        {
            get => _totalIva;
            set => SetProperty(ref _totalIva, value);
        }
        private string _totalFreight;
        public string TotalFreight
        {
            get => _totalFreight;
            set => SetProperty(ref _totalFreight, value);
        }
        private string _paymentCondition;
        public string PaymentCondition
        {
            get => _paymentCondition;
            set => SetProperty(ref _paymentCondition, value);
        }
        private string _downloadType;
        public string DownloadType
        {
            get => _downloadType;
            set => SetProperty(ref _downloadType, value);
        }
        private string _downloadTypeLabel;
        public string DownloadTypeLabel
        {
            get => _downloadTypeLabel;
            set => SetProperty(ref _downloadTypeLabel, value);
        }
        private string _contingencyMessage;
        public string ContingencyMessage
        {
            get => _contingencyMessage;
            set => SetProperty(ref _contingencyMessage, value);
        }
        private AlertMessageModel _noveltyAlertPriority;
        public AlertMessageModel NoveltyAlertPriority
        {
            get => _noveltyAlertPriority;
            set => SetProperty(ref _noveltyAlertPriority, value);
        }
        private ObservableCollection<ProductViewModel> _productsList;
        public ObservableCollection<ProductViewModel> ProductsList
        {
            get => _productsList;
            set => SetProperty(ref _productsList, value);
        }
        /// <summary>
        /// Prices handed in through the "ProductPrices" navigation parameter; left null when that
        /// parameter is absent, so GetProducts fetches them.
        /// </summary>
        private List<ProductWithPriceResponseModel> _productPrices;
        /// <summary>
        /// The getter builds a new DelegateCommand on each read; repeat submits are held off by the
        /// IsBusy check in NextStepButtonEvent, not by the command.
        /// </summary>
        public DelegateCommand NextStepButtonCommand => new DelegateCommand(NextStepButtonEvent);
        public CementStepFivePageViewModel(
            IOrderService orderService,
            INavigationService navigationService,
            IEventAggregator evenAgregator,
            IMapperDependency mapper,
            IUserPreferencesDependency userPreferences,
            IFirebaseDependency firebase,
            IAlertsService noveltyAlertService,
            IAccountService accountService) : base(navigationService)
        {
            _evenAgregator = evenAgregator;
            _accountService = accountService;
            _firebase = firebase;
            _noveltyAlertService = noveltyAlertService;
            _orderService = orderService;
            _userPreferences = userPreferences;
            // Keeps the AutoMapper instance obtained from the mapper dependency rather than the
            // dependency itself.
            _mapper = mapper.GetMapper();
        }
        public override void Initialize(INavigationParameters parameters)
        {
            // The parameter is optional; _productPrices must be set before OnLoad starts, because
            // GetProducts fetches prices only when the field is still null.
            if (parameters.ContainsKey("ProductPrices"))
            {
                _productPrices = parameters.GetValue<List<ProductWithPriceResponseModel>>("ProductPrices");
            }
            base.Initialize(parameters);
            // OnLoad is async void and not awaited, so Initialize returns and the analytics event
            // is sent while loading is still under way.
            OnLoad();
            _firebase.SendEvent("Pedidos Cemento", "Confirmación Pedido Cemento");
        }
        private async void OnLoad()
        {
            // IsBusy stays true across the whole main-thread block, including the awaited product
            // load.
            IsBusy = true;
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Yields once so the dispatcher can process pending UI work before the coordinator
                // is read and the header is built.
                await Task.Yield();

                _orderCoordinator = _orderService.GetCurrentOrder();

                // Reset first; GetHeader turns it back on only when the contingency preference is
                // stored as true.
                IsContingency = false;

                GetHeader();

                await GetProducts();
            });
            IsBusy = false;
        }
        private void GetHeader()
        {
            AccountName = _orderCoordinator.Account.Name;
            AccountTypeLabel = "Proyecto";
            // The default label is "Proyecto"; massive accounts get "Punto de venta" instead.
            if (_accountService.IsMassive())
            {
                AccountTypeLabel = "Punto de venta";
            }
            AccountAddress = _orderCoordinator.Account.AddresOne;
            PaymentCondition = _orderCoordinator.CreditType.Description;
           
            // Three outcomes: orders of the ENTREGA type show the unload type; other types whose
            // company code contains "3" or "5" show a dispatch plant name; the rest show the
            // delivery type name in title case.
            if (_orderCoordinator.DeliveryType.Code != DeliveryTypeEnum.ENTREGA.Code)
            {
                var listCityAccount = new List<string> { "3", "5" };
                // Contains is a substring test, so a company code such as "13" also matches "3".
                if (listCityAccount.Any(x => _orderCoordinator.DeliveryType.CompanyCode.Contains(x)))
                {
                    // Picks one of two fixed plant names: the first when the account's DANE code
                    // equals ConstanCement.DANE_URRAO.Code, the second otherwise.
                    var city = _orderCoordinator.Account.DaneCode == ConstanCement.DANE_URRAO.Code ? "Urra치" : "Buritic치";
                    DownloadType = city;
                    DownloadTypeLabel = "Planta de despacho";
                }
                else
                {
                    // Lower-cased first because ToTitleCase leaves all-capital words unchanged;
                    // for example "PICK UP" becomes "Pick Up" under the current culture.
                    DownloadType = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(_orderCoordinator.DeliveryType.Name.ToLower());
                    DownloadTypeLabel = "Tipo de entrega";
                }
            }
            else
            {
                DownloadType = _orderCoordinator.UnloadType.Name;
                DownloadTypeLabel = "Tipo de descargue";
            }

            // In contingency mode freight is hidden; the message and orange colour are set only
            // when the app resources define "OrangeColor", otherwise both keep their previous
            // values.
            if (_userPreferences.GetStoreBoolValue(GlobalConfig.Contingency))
            {
                IsContingency = true;
                VisibleFreight = false;
                if (Application.Current.Resources.TryGetValue("OrangeColor", out object value))
                {
                    ContingencyMessage = _userPreferences.GetStoredStringValue(GlobalConfig.ContingencyMsg);
                    OrangeWhenContingency = (Color)value;
                }
            }
        }
        private async Task GetProducts()
        {
            // The totals start at "0" so the page shows zeros if prices never arrive.
            TotalFreight = "0";
            TotalToPay = "0";
            try
            {
                using (LoadingComponent.Show())
                {
                    // A restored or repeated order arrives without prices: they are asked for here.
                    _productPrices = _productPrices ?? await _orderService.GetProductPrices();
                    // A null result from the service skips ShowProductsPrice, leaving the totals
                    // at zero.
                    if (_productPrices != null)
                    {
                        await ShowProductsPrice();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while getting or showing prices is reported, and the page then
                // navigates back to the previous step.
                await ExceptionHelper.Handle(e, this);
                await NavigationService.GoBackAsync();
                return;
            }
        }
        private async void NextStepButtonEvent()
        {
            // Ignores taps while a submit or the initial load is running.
            if (IsBusy) return;

            IsBusy = true;

            try
            {
                using (LoadingComponent.Show())
                {
                    var response = await InsertOrder();

                    // A response with no SoNumber but a DuplicateSoNumber is treated as a
                    // duplicate; ErrorMessage is used as a format string whose placeholder
                    // receives that number.
                    if (response.SoNumber == null && response.DuplicateSoNumber != null)
                    {
                        var orderNumber = response.DuplicateSoNumber;
                        // ShowPopupDuplicateOrder is async void, so this handler's finally clears
                        // IsBusy before the user answers the popup.
                        ShowPopupDuplicateOrder(string.Format(response.ErrorMessage, orderNumber), orderNumber);
                    }
                    else
                    {
                        // Any other response, including one with neither number, goes to the
                        // completion navigation.
                        GoToOrderComplete(response);
                    }
                }
            }
            catch (Exception e)
            {
                // Insert errors are reported and the user stays on this page, with IsBusy cleared
                // by the finally block.
                ExceptionHelper.Handle(e, this);
            }
            finally
            {
                IsBusy = false;
            }
        }
        private async Task<AddOrderResponseModel> InsertOrder(bool isDuplicate = false)
        {
            // A fresh transaction ID is made on each call, so the duplicate retry sends a
            // different ID from the first attempt; the platform string is always "Android".
            Guid transactionId = Guid.NewGuid();
            AddOrderResponseModel response = await _orderService.InsertOrderAsync(_orderCoordinator, transactionId, "Android", isDuplicate);
            return response;
        }
        private async void ShowPopupDuplicateOrder(string message, string orderNumber)
        {
            // Returns true for the place-order option and false for the show-detail option.
            var confirm = await DialogsComponent.Confirm(message, Messages.PlaceOrderOption, Messages.ShowDetailOrderOption);
            if (confirm)
            {
                InsertOrderDuplicate();
            }
            else
            {
                GotoDetailOrder(orderNumber);
            }
        }
        private async void GotoDetailOrder(string orderNumber)
        {
            // Switches to the consult tab and yields once before publishing the order number,
            // which is handed to subscribers of ConsultOrderByNumberEvent.
            await NavigationService.SelectTabAsync("ConsultHomePage");
            await Task.Yield();
            _evenAgregator.GetEvent<ConsultOrderByNumberEvent>().Publish(orderNumber);
        }
        /// <summary>
        /// Async void: the submit handler has already returned, so a failure is handled here.
        /// </summary>
        private async void InsertOrderDuplicate()
        {
            // Sends the same coordinator again with isDuplicate set to true; the loading indicator
            // stays up until the insert returns or fails, because the completion navigation is not
            // awaited.
            using (LoadingComponent.Show())
            {
                try
                {
                    var response = await InsertOrder(true);
                    GoToOrderComplete(response);
                }
                catch (Exception e)
                {
                    await ExceptionHelper.Handle(e, this);
                }
            }
        }
        private async void GoToOrderComplete(AddOrderResponseModel response)
        {
            // Returns to the root page carrying the insert result and the coordinator under the
            // keys "OrderResult" and "OrderCoordinator".
            var parameters = new NavigationParameters
            {
                { "OrderResult", response },
                { "OrderCoordinator", _orderCoordinator }
            };
            await NavigationService.GoBackToRootAsync(parameters);
        }
        /// <summary>
        /// Builds one alert request per delivered product and asks the alert service for alerts on
        /// the order's account; returns an empty list when the account is null or the account's
        /// delivery type is RETIRA.
        /// </summary>
        private async Task<List<ProductAlertsModel>> GetNoveltyNotification(List<DeliveryProductModel> productList)
        {
            var response = new List<ProductAlertsModel>();
            NoveltyAlertsResponseModel noveltyResult = null;
            var products = new List<NoveltyAlertsProductsRequest>();
            try
            {
                if (_orderCoordinator.Account == null) return response;

                if (_orderCoordinator.Account.DeliveryType != DeliveryTypeEnum.RETIRA.Code)
                {
                    foreach (var product in productList)
                    {
                        // The request ID is the text "Producto No. " followed by the product Id;
                        // for example, Id 7 gives "Producto No. 7".
                        products.Add(new NoveltyAlertsProductsRequest
                        {
                            ProductId = $"Producto No. {product.Id}",
                            ProductName = product.Product.nombre
                        });
                    }
                    var DataTransformer = new NewOrderToMinOrderDataTransformer(_orderService);
                    noveltyResult = await _noveltyAlertService.GetAlertsByAccount(DataTransformer, _orderCoordinator.Account, products);

                    // NoveltyAlertPriority gets the first priority alert, or null when that list
                    // is empty.
                    NoveltyAlertPriority = noveltyResult.AlertPriority.FirstOrDefault();
                    response = noveltyResult.ProductAlerts.ToList();
                }
            }
            catch (Exception e)
            {
                // Logs the raw service result (null if the call itself failed) together with the
                // request products; the method then returns the empty list created at the start.
                var properties = new Dictionary<string, string>
                {
                    { "API Novelty Result",  JsonConvert.SerializeObject(noveltyResult)},
                    {"Products",  JsonConvert.SerializeObject(products)}
                };
                ExceptionHelper.Handle(e, this, properties);
            }
            return response;
        }
    }
}
