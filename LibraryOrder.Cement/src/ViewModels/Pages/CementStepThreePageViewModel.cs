/*
 * Drives step three of the cement order wizard, where the user picks a delivery type, an unload
 * type, a payment condition and, for some accounts, a purchase order number. Initialize loads the
 * current order, asks the order service for the promise origin to decide whether the delivery type
 * is user-chosen or forced to ENTREGA, and builds the unload and credit lists through the order
 * coordinator. Choices come back through OnNavigatedTo from a modal select popup. Each choice
 * resets the choices after it, and a choice is made automatically when its list has exactly one
 * entry. The OnPropertyChanged override and ValidatePaymentSelected together gate NextPageEnabled.
 * NextPageEvent writes the choices into the order and moves on to step four or step five.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using LibraryShared.Classes.Dependencies;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using System.Windows.Input;
using Common.Cemento.Enum;
using Domain.Cemento;
using Domain.Cemento.Services;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Common.Shared.Classes.Resources;
using Domain.Services;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using static Common.Cemento.Resources.CementoConstants;
using Common.Shared.Classes.Helpers;

namespace LibraryOrder.Cement.ViewModels.Pages
{
    public class CementStepThreePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned in LoadData from GetCurrentOrder; every selection handler writes the chosen
        /// delivery type into it.
        /// </summary>
        private OrderCoordinator _orderCoordinator;
        private readonly IFirebaseDependency _firebase;
        private readonly IAccountService _accountService;
        private readonly IOrderService _orderService;
        private readonly IMinimumOrderService _minimumOrderService;

        private string _deliveryTypeLabel;
        private string _downloadTypeLabel;
        private string _paymentConditionSelected;
        private string _purchaseOrderNumber;
        private bool _showDeliveryType;
        private bool _showDownloadType;
        private bool _showPaymentCondition;
        private bool _showOrderNumber;
        private bool _nextPageEnabled;

        /// <summary>
        /// True when the order needs a delivery slot, so NextPageEvent goes to step four; false
        /// only after RETIRA is chosen, which sends the user straight to step five. LoadData resets
        /// it to true, which matches the forced-ENTREGA path.
        /// </summary>
        private bool _DELIVERY_REQUIRED;
        /// <summary>
        /// These lists stay null until LoadData reaches them. _deliveryTypes is filled only when
        /// the promise origin allows the client to choose, so it stays null on the forced-ENTREGA
        /// path.
        /// </summary>
        private List<UnloadType> _downloadTypes;
        private List<CreditType> _creditTypes;
        private List<DeliveryType> _deliveryTypes;
        private DeliveryType _deliveryTypeSelected;
        private UnloadType _downloadTypeSelected;
        private CreditType _creditTypeSelected;

        public ICommand SelectDeliveryTypeCommand => new DelegateCommand(SelectDeliveryTypeEvent);
        public ICommand SelectDownloadTypeCommand => new DelegateCommand(SelectDownloadTypeEvent);
        public ICommand SelectPaymentConditionCommand => new DelegateCommand(SelectPaymentConditionEvent);
        public ICommand NextPageCommand => new DelegateCommand(NextPageEvent);

        /// <summary>
        /// Holds the display label, not the DeliveryType object, which is kept in
        /// _deliveryTypeSelected. The ordinal check skips change notification when the same text is
        /// set again.
        /// </summary>
        public string DeliveryTypeSelected
        {
            get => _deliveryTypeLabel;
            set
            {
                if (string.Equals(_deliveryTypeLabel, value, StringComparison.Ordinal)) return;
                _deliveryTypeLabel = value;
                OnPropertyChanged(nameof(DeliveryTypeSelected));
            }
        }
        public string DownloadTypeSelected
        {
            get => _downloadTypeLabel;
            set
            {
                if (string.Equals(_downloadTypeLabel, value, StringComparison.Ordinal)) return;
                _downloadTypeLabel = value;
                OnPropertyChanged(nameof(DownloadTypeSelected));
            }
        }
        public string PaymentConditionSelected
        {
            get => _paymentConditionSelected;
            set
            {
                if (string.Equals(_paymentConditionSelected, value, StringComparison.Ordinal)) return;
                _paymentConditionSelected = value;
                OnPropertyChanged(nameof(PaymentConditionSelected));
            }
        }
        /// <summary>
        /// Every real change passes through the OnPropertyChanged override below, which recomputes
        /// NextPageEnabled from this text.
        /// </summary>
        public string PurchaseOrderNumber
        {
            get => _purchaseOrderNumber;
            set
            {
                if (string.Equals(_purchaseOrderNumber, value, StringComparison.Ordinal)) return;
                _purchaseOrderNumber = value;
                OnPropertyChanged(nameof(PurchaseOrderNumber));
            }
        }
        public bool ShowDeliveryType
        {
            get => _showDeliveryType;
            set
            {
                if (_showDeliveryType == value) return;
                _showDeliveryType = value;
                OnPropertyChanged(nameof(ShowDeliveryType));
            }
        }
        public bool ShowDownloadType
        {
            get => _showDownloadType;
            set
            {
                if (_showDownloadType == value) return;
                _showDownloadType = value;
                OnPropertyChanged(nameof(ShowDownloadType));
            }
        }
        public bool ShowPaymentCondition
        {
            get => _showPaymentCondition;
            set
            {
                if (_showPaymentCondition == value) return;
                _showPaymentCondition = value;
                OnPropertyChanged(nameof(ShowPaymentCondition));
            }
        }
        public bool ShowOrderNumber
        {
            get => _showOrderNumber;
            set
            {
                if (_showOrderNumber == value) return;
                _showOrderNumber = value;
                OnPropertyChanged(nameof(ShowOrderNumber));
            }
        }
        public bool NextPageEnabled
        {
            get => _nextPageEnabled;
            set
            {
                if (_nextPageEnabled == value) return;
                _nextPageEnabled = value;
                OnPropertyChanged(nameof(NextPageEnabled));
            }
        }
        /// <summary>
        /// Set by ValidatePaymentSelected when the account requires an order number. No code here
        /// sets it back to false, so once set it lasts for the life of this view model.
        /// </summary>
        private bool _isReadyToContinue;

        /// <summary>
        /// Used both to decide when a restored order should skip ahead and as the minimum Step
        /// saved on the order.
        /// </summary>
        private readonly int CURRENT_STEP = 3;

        public CementStepThreePageViewModel(
            IOrderService orderService,
            IAccountService accountService,
            IFirebaseDependency firebase,
            IMinimumOrderService minimumOrderService,
            INavigationService navigation) : base(navigation)
        {
            _firebase = firebase;
            _accountService = accountService;
            _orderService = orderService;
            _minimumOrderService = minimumOrderService;
        }

        /// <summary>
        /// Because this is async void, it returns to its caller at the first await inside LoadData,
        /// and the remaining steps run after loading completes. When the delivery selector is
        /// hidden, the unload choice is tried automatically before the saved selections are
        /// restored.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            await LoadData();

            if(!ShowDeliveryType)
            {
                AutoValidateDownload();
            }

            LoadSelectedDates();

            _firebase.SendEvent("Pedidos Cemento", "Selección opciones de entrega Pedido Cemento");
        }

        /// <summary>
        /// Handles two kinds of arrival: a restore that should skip ahead, and a value returning
        /// from the select popup. Each popup key resets only the fields that come after it, then
        /// validates and cascades auto-selection to the next level.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("RestoreStep"))
            {
                int step = parameters.GetValue<int>("RestoreStep");
                // When restoring an order saved past this step, it jumps straight to step four
                // once this page is shown, as step two does.
                if (step > CURRENT_STEP)
                {
                    // Fetches dates the same way NextPageEvent does, so step four gets the same
                    // "ListOfDates" parameter.
                    var listDates = await _orderService.GetDatesProducts();
                    parameters.Add("ListOfDates", listDates);
                    await NavigationService.NavigateAsync("CementStepFourPage", parameters);
                }
            }

            if (parameters.ContainsKey("ItemSelected"))
            {
                string key = parameters.GetValue<string>("Key");
                string value = parameters.GetValue<string>("ItemSelected");
                switch (key)
                {
                    case "DeliveryType":
                        // A new delivery type invalidates everything after it, so unload, payment
                        // and order number go back to their placeholder or empty state before
                        // ValidateDeliverySelected decides which section to show.
                        DeliveryTypeSelected = value?.Trim();
                        DownloadTypeSelected = GetDefaultSelectLabel();
                        PaymentConditionSelected = GetDefaultSelectLabel();
                        PurchaseOrderNumber = string.Empty;
                        ShowOrderNumber = false;
                        ShowDownloadType = false;
                        ValidateDeliverySelected();
                        AutoValidateDownload();
                        break;
                    case "DownloadType":
                        // A new unload type clears only payment and order number.
                        // AutoValidatePayment may then pick the single credit type on its own.
                        DownloadTypeSelected = value?.Trim();
                        PaymentConditionSelected = GetDefaultSelectLabel();
                        PurchaseOrderNumber = string.Empty;
                        ShowOrderNumber = false;
                        ShowPaymentCondition = false;
                        ValidateDownloadSelected();
                        AutoValidatePayment();
                        break;
                    case "PaymentCondition":
                        PaymentConditionSelected = value?.Trim();
                        ValidatePaymentSelected();
                        break;
                }
            }

            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// The null-conditional Count yields null when the list was never loaded, and null == 1 is
        /// false, so nothing happens. With one entry, that entry is selected and the payment level
        /// is tried next.
        /// </summary>
        private void AutoValidateDownload()
        {
            if (_downloadTypes?.Count() == 1)
            {
                DownloadTypeSelected = _downloadTypes.First().Name;
                PurchaseOrderNumber = string.Empty;
                ShowOrderNumber = false;
                ShowPaymentCondition = false;
                ValidateDownloadSelected();
                AutoValidatePayment();
            }
        }
        void AutoValidatePayment()
        {
            // Auto-selects the payment condition when only one is offered. Like
            // AutoValidateDownload, this is a no-op when _creditTypes was never loaded.
            if (_creditTypes?.Count() == 1)
            {
                // Trimmed so it matches the trimmed comparison in ValidatePaymentSelected.
                PaymentConditionSelected = _creditTypes.FirstOrDefault().Description.Trim();
                ValidatePaymentSelected();
            }
        }

        /// <summary>
        /// Resets all labels to the placeholder and shows an order number the order already
        /// carries. Lists are built only when the order has products; on an exception, the error is
        /// handled and the page navigates back, which leaves _creditTypes unassigned so
        /// LoadSelectedDates does nothing.
        /// </summary>
        private async Task LoadData()
        {
            _DELIVERY_REQUIRED = true;
            _orderCoordinator = _orderService.GetCurrentOrder();
            DeliveryTypeSelected = GetDefaultSelectLabel();
            DownloadTypeSelected = GetDefaultSelectLabel();
            PaymentConditionSelected = GetDefaultSelectLabel();
            if (_orderCoordinator.OrderNumber != null && !string.IsNullOrEmpty(_orderCoordinator.OrderNumber))
            {
                PurchaseOrderNumber = _orderCoordinator.OrderNumber;
                ShowOrderNumber = true;
            }
            if (_orderCoordinator.HasProducts())
            {
                _orderCoordinator.InitDeliveryOptions();

                try
                {
                    using (LoadingComponent.Show())
                    {
                        await ValidateDeliveryType();

                        var downloadTypes = UnloadTypeEnum.GetUnoloadTypes().ToList();

                        // Starts from every unload type in the enum and lets the coordinator
                        // narrow it to the ones allowed for this order.
                        _downloadTypes = _orderCoordinator.GetDefaultUnloadList(downloadTypes);

                        var listCreditTypes = await _orderService.GetCreditTypes();
                        _creditTypes = _orderCoordinator.GetDefaultCreditList(listCreditTypes);
                    }
                }
                catch (Exception e)
                {
                    await ExceptionHelper.Handle(e, this);
                    await NavigationService.GoBackAsync();
                }
            }
            else
            {
                await DialogsComponent.Alert("No hay ningun producto en el pedido, agrega un producto para continuar con tu pedido.", "CERRAR");
            }
        }

        /// <summary>
        /// The client chooses the delivery type only when the promise origin header reports
        /// ClaimClient "S". A null response or header, or any other value, forces ENTREGA and shows
        /// the unload selector straight away.
        /// </summary>
        private async Task ValidateDeliveryType()
        {
            var requestPromise = GetPromiseRequest();
            var promiseOrigin = await _orderService.GetPromiseOrigin(requestPromise);

           if (!string.IsNullOrEmpty(promiseOrigin?.Header?.ClaimClient) && promiseOrigin?.Header?.ClaimClient == "S")
           {
               ShowDeliveryType = true;
               ShowDownloadType = false;
               _deliveryTypes = DeliveryTypeEnum.GetDeliveryTypes().ToList();
           }
            else
            {
                _orderCoordinator.DeliveryType = DeliveryTypeEnum.ENTREGA;
                ShowDeliveryType = false;
                ShowDownloadType = true;
            }
        }
        /// <summary>
        /// Builds the promise origin request from the current order: a header with the client and
        /// the account's delivery type, with the remaining header fields left empty, plus one
        /// detail line per product.
        /// </summary>
        private Domain.Request.PromiseOrigin.PromiseOriginRequestModel GetPromiseRequest()
        {
            OrderCoordinator orderCoordinator = _orderService.GetCurrentOrder();

            // Position numbers go up by ten per product. For example, three products get positions
            // "10", "20" and "30".
            int countDetailPositions = 10;
            
            Domain.Request.PromiseOrigin.PromiseOriginRequestModel promiseOriginModel = new Domain.Request.PromiseOrigin.PromiseOriginRequestModel()
            {
                Header = new Domain.Request.PromiseOrigin.PromiseOriginHeaderModel
                {
                    ClientID = orderCoordinator.Account.Client,
                    DeliveryType = orderCoordinator.Account.DeliveryType,
                    ShipConditionID = string.Empty,
                    CreationHour = string.Empty,
                    OrderDate = string.Empty
                },
                Details = new List<Domain.Request.PromiseOrigin.PromiseOriginDetailModel>()
            };

            foreach (DeliveryProductModel product in orderCoordinator.Products)
            {
                promiseOriginModel.Details.Add(new Domain.Request.PromiseOrigin.PromiseOriginDetailModel()
                {
                    TotalQuantity = (int)product.Quantity,
                    MaterialCode = product.Presentation.codigo.ToString(),
                    PositionNumber = countDetailPositions.ToString(),
                    UnitMeasure = product.Presentation.tipo.ToUpper() == ProductTypeEnum.SACOS.Name ? MeasureUnitBags : MeasureUnitTon
                });

                countDetailPositions += 10;
            }

            return promiseOriginModel;
        }

        /// <summary>
        /// Restores choices already stored on the order, for example when the user comes back to
        /// this step. It matches delivery and unload types by Name and credit types by Description,
        /// and re-runs the matching Validate method so visibility and NextPageEnabled follow.
        /// </summary>
        private void LoadSelectedDates()
        {
            if (_creditTypes == null) return;
            // Skipped on the forced-ENTREGA path, since _deliveryTypes is null there even though
            // the coordinator holds ENTREGA.
            if (_deliveryTypes != null && _orderCoordinator.DeliveryType != null &&
                !string.IsNullOrEmpty(_orderCoordinator.DeliveryType.Code))
            {
                _deliveryTypeSelected = _deliveryTypes.Where(x => x.Name == _orderCoordinator.DeliveryType.Name).FirstOrDefault();
                DeliveryTypeSelected = _deliveryTypeSelected.Name;
                ValidateDeliverySelected();
            }
            // LoadData assigns _downloadTypes just before _creditTypes, so the non-null
            // _creditTypes checked above means that assignment has already run.
            if (_downloadTypes.Count > 0)
            {
                if (_orderCoordinator.UnloadType != null && _orderCoordinator.UnloadType.Code != null && !string.IsNullOrEmpty(_orderCoordinator.UnloadType.Code))
                {
                    _downloadTypeSelected = _downloadTypes.Where(x => x.Name == _orderCoordinator.UnloadType.Name).FirstOrDefault();
                    DownloadTypeSelected = _downloadTypeSelected.Name;
                    ValidateDownloadSelected();
                }
            }
            if (_creditTypes.Any())
            {
                if (_orderCoordinator.CreditType != null && _orderCoordinator.CreditType.Code != null && !string.IsNullOrEmpty(_orderCoordinator.CreditType.Code))
                {
                    _creditTypeSelected = _creditTypes.Where(x => x.Description == _orderCoordinator.CreditType.Description).FirstOrDefault();
                    PaymentConditionSelected = _creditTypeSelected.Description.Trim();
                    ValidatePaymentSelected();
                }
                else
                {
                    // With no saved credit type, a non-massive account whose payment section is
                    // visible gets its own PayCondCode preselected.
                    var isMassive = _accountService.IsMassive();
                    if(!isMassive)
                    {
                        if(ShowPaymentCondition)
                        {
                            _creditTypeSelected = _creditTypes.Where(x => x.Code == _orderCoordinator.Account.PayCondCode).FirstOrDefault();
                            PaymentConditionSelected = _creditTypeSelected.Description.Trim();
                            ValidatePaymentSelected();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the chosen label onto the coordinator. Only RETIRA's name takes the first branch;
        /// any other label, including the placeholder, is treated as ENTREGA. Either way
        /// NextPageEnabled is cleared until a payment condition is validated.
        /// </summary>
        private void ValidateDeliverySelected()
        {
            _deliveryTypeSelected = _deliveryTypes.Where(x => x.Name == DeliveryTypeSelected).FirstOrDefault();

            NextPageEnabled = false;

            if (DeliveryTypeSelected.Equals(DeliveryTypeEnum.RETIRA.Name))
            {
                _orderCoordinator.DeliveryType = DeliveryTypeEnum.RETIRA;
                ShowDownloadType = false;
                ShowPaymentCondition = true;
                _DELIVERY_REQUIRED = false;
            }
            else
            {
                _orderCoordinator.DeliveryType = DeliveryTypeEnum.ENTREGA;
                ShowDownloadType = true;
                ShowPaymentCondition = false;
                _DELIVERY_REQUIRED = true;
            }
        }

        /// <summary>
        /// Once an unload type is chosen, the payment section opens and Next stays disabled until a
        /// payment condition is picked.
        /// </summary>
        private void ValidateDownloadSelected()
        {
            _downloadTypeSelected = _downloadTypes.Where(x => x.Name == DownloadTypeSelected).FirstOrDefault();
            ShowPaymentCondition = true;
            NextPageEnabled = false;
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.FilteredLog, string.Format(AppCenterLogMessage.TypeDownloadEvent, _downloadTypeSelected.Name));
        }

        /// <summary>
        /// Decides whether Next can be used right away or only after an order number is typed.
        /// OCREQ null or "F" enables Next immediately. Any other value shows the order number field
        /// and leaves enabling to OnPropertyChanged.
        /// </summary>
        private void ValidatePaymentSelected()
        {
            // Clearing the order number first matters: its change notification sets
            // NextPageEnabled to false, and the enable in the else branch has to come after that
            // to take effect.
            PurchaseOrderNumber = string.Empty;
            ShowOrderNumber = false;
            // Both sides are trimmed, so stray spaces in service descriptions still match the
            // trimmed label.
            _creditTypeSelected = _creditTypes.FirstOrDefault(x => x.Description.Trim() == PaymentConditionSelected.Trim());

            if (_orderCoordinator.Account.OCREQ != null && !_orderCoordinator.Account.OCREQ.Equals("F"))
            {
                _isReadyToContinue = true;
                ShowOrderNumber = true;
            }
            else
            {
                NextPageEnabled = true;
                ShowOrderNumber = false;
            }

            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.FilteredLog, string.Format(AppCenterLogMessage.PaymentTypeEvent, _creditTypeSelected?.Description));
        }

        /// <summary>
        /// Placeholder label for fields that have no choice yet. It never matches RETIRA, so it
        /// falls into the ENTREGA branch if validated.
        /// </summary>
        private string GetDefaultSelectLabel()
        {
            return "Seleccionar";
        }

        private void SelectDeliveryTypeEvent()
        {
            ShowSelectPopUp("DeliveryType", _deliveryTypes.Select(DeliveryType => DeliveryType.Name).ToList());
        }

        private void SelectDownloadTypeEvent()
        {
            ShowSelectPopUp("DownloadType", _downloadTypes.Select(unloadType => unloadType.Name).ToList());
        }

        private void SelectPaymentConditionEvent()
        {
            ShowSelectPopUp("PaymentCondition", _creditTypes.Select(creditType => creditType.Description).ToList());
        }

        /// <summary>
        /// Does nothing unless Next is enabled. RETIRA orders get SIN_DESCARGUE as their unload
        /// type, and any other delivery type uses the chosen unload type.
        /// </summary>
        private async void NextPageEvent()
        {
            if (NextPageEnabled)
            {
                if(_orderCoordinator.DeliveryType != null && _orderCoordinator.DeliveryType.Equals(DeliveryTypeEnum.RETIRA))
                {
                    _orderService.GetCurrentOrder().UnloadType = UnloadTypeEnum.SIN_DESCARGUE;
                }
                else
                {
                    _orderService.GetCurrentOrder().UnloadType = _downloadTypeSelected;
                }

                _orderService.GetCurrentOrder().CreditType = _creditTypeSelected;
                // Stores the typed order number unless OCREQ is "F". With OCREQ null, ?.Equals
                // gives null, ?? turns that into false, and the negation stores the number.
                if(!(_orderCoordinator.Account.OCREQ?.Equals("F") ?? false))
                {
                        _orderService.GetCurrentOrder().OrderNumber = PurchaseOrderNumber;
                }
                 
                // The coordinator's check gates saving and navigation; if it fails, nothing is
                // saved and the page stays put.
                if (_orderCoordinator.ValidateDeliveryOptions())
                {
                    // The saved step only moves forward. An order already at step four stays at
                    // four, so a later restore can still skip ahead.
                    if(_orderService.GetCurrentOrder().Step < CURRENT_STEP)
                    {
                        _orderService.GetCurrentOrder().Step = CURRENT_STEP;
                    }

                    _orderService.UpdateOrder();

                    try
                    {
                        using (LoadingComponent.Show())
                        {
                            var listDates = await _orderService.GetDatesProducts();

                            var aditionalDatesInformation = new Dictionary<string, string>
                            {
                                {"DeliveryDates", JsonConvert.SerializeObject(listDates)}
                            };

                            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.FilterDateLog, AppCenterLogMessage.DeliveryDateEvent, aditionalDatesInformation);

                            var parameters = new NavigationParameters();
                            parameters.Add("ListOfDates", listDates);
                            // Orders that need delivery go to step four to pick dates. RETIRA
                            // orders also fetch product prices and go straight to step five with
                            // the order number.
                            if (_DELIVERY_REQUIRED)
                            {
                                NavigationService.NavigateAsync("CementStepFourPage", parameters);
                            }
                            else
                            {
                                var productPrices = await _orderService.GetProductPrices();
                                parameters.Add("ProductPrices", productPrices);
                                parameters.Add("OrderNumber", PurchaseOrderNumber);
                                NavigationService.NavigateAsync("CementStepFivePage", parameters);
                            }
                        }

                        // The order summary event is logged after the loading overlay has been
                        // disposed.
                        var aditionalInformation = new Dictionary<string, string>
                        {
                            {"OrderSummary", JsonConvert.SerializeObject(_orderCoordinator)}
                        };

                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Log,AppCenterLogMessage.ContinueButtonEvent, aditionalInformation);
                    }
                    catch (Exception e)
                    {
                        ExceptionHelper.Handle(e, this);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the select list as a modal page. "Key" is what OnNavigatedTo switches on, together
        /// with "ItemSelected", to know which field the chosen value belongs to.
        /// </summary>
        private void ShowSelectPopUp(string key, List<string> source)
        {
            var parameters = new NavigationParameters();
            parameters.Add("Source", source);
            parameters.Add("Key", key);

            NavigationService.NavigateAsync("CustomSelectPopUpPage",useModalNavigation:true, parameters:parameters);
        }

        /// <summary>
        /// Keeps NextPageEnabled tied to the order number text. Any change first disables it, and
        /// it is enabled again only for non-whitespace text once _isReadyToContinue is set. For
        /// example, "  " leaves Next disabled.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
            if (args.PropertyName == nameof(PurchaseOrderNumber))
            {
                NextPageEnabled = false;
                if (!string.IsNullOrWhiteSpace(PurchaseOrderNumber) && _isReadyToContinue)
                {
                    NextPageEnabled = true;
                }
            }
        }
    }
}
