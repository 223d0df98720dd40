/*
 * Builds the first step of scheduling a pickup: it loads a main order and the customer's transport
 * data, and lets the user pick a vehicle, trailer and driver and attach more orders, while it
 * tracks the weight loaded against the vehicle capacity. Initialize must run first. It stores
 * MainOrder and Products, which the request builders and the presentation lookups read, then
 * fetches transport data and the main order. Selection popups return their choice through
 * OnNavigatedTo under the key passed as CustomReturnParameter. Each product and combo line gets
 * callbacks into ReloadTotalWeight and GetMaxQtyEnabled, so quantity edits recompute the totals
 * here, and the result is passed on to StepTwoSchedulingPage.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Common.Base.Helper;
using Common.Cemento.Resources;
using Common.Shared.Classes.Helpers;
using Constants.Base;
using Domain.Cemento.Models;
using Domain.Request.Schedule;
using Domain.Response;
using Domain.Response.Schedule;
using Domain.Services;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public class StepOneSchedulingPageViewModel : ScheduleViewModelBase
    {
        private readonly IScheduleService _scheduleService;
        private readonly IUserPreferencesDependency _preferences;
        private readonly IMapper _mapper;

        /// <summary>
        /// Set by GetInitialData. Its Vehicles and Drivers lists feed the selection popups, so
        /// those commands assume initial loading has succeeded.
        /// </summary>
        private TransportInfoResponseModel TransportData { get; set; }

        private DriverInfoModel driver;
        public DriverInfoModel Driver
        {
            get => driver;
            set
            {
                if (Equals(driver, value))
                    return;

                driver = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Vehicle capacity as a whole number, truncated from the parsed Vehicle.Capacity. It stays
        /// 0 until a vehicle is picked, and it is the divisor for PercentageLoaded and the limit in
        /// GetMaxQtyEnabled.
        /// </summary>
        private int _enableWeight;
        public int EnableWeight
        {
            get => _enableWeight;
            set
            {
                if (_enableWeight == value)
                    return;

                _enableWeight = value;
                OnPropertyChanged();
            }
        }

        private GetOrderDetailResponseModel mainOrder;
        public GetOrderDetailResponseModel MainOrder
        {
            get => mainOrder;
            private set
            {
                if (Equals(mainOrder, value))
                    return;

                mainOrder = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<OrderInfoViewModel> ordersData;
        public ObservableCollection<OrderInfoViewModel> OrdersData
        {
            get => ordersData;
            private set
            {
                if (Equals(OrdersData, value))
                    return;

                ordersData = value;
                OnPropertyChanged();
            }
        }

        private decimal percentageLoaded;
        public decimal PercentageLoaded
        {
            get => percentageLoaded;
            private set
            {
                if (decimal.Equals(percentageLoaded, value))
                    return;

                percentageLoaded = value;
                OnPropertyChanged();
            }
        }

        private ProductListModel products;
        public ProductListModel Products
        {
            get => products;
            private set
            {
                if (Equals(products, value))
                    return;

                products = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrors PercentageLoaded and is assigned only in ReloadTotalWeight.
        /// </summary>
        private decimal progressTruckWeight = 0;
        public decimal ProgressTruckWeight
        {
            get => progressTruckWeight;
            set
            {
                if (decimal.Equals(progressTruckWeight, value))
                    return;

                progressTruckWeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sum of QuantityToSchedule over all order lines. For a combo product the combo entries
        /// are counted instead of the product line.
        /// </summary>
        private int totalBags;
        public int TotalBags
        {
            get => totalBags;
            private set
            {
                if (totalBags == value)
                    return;

                totalBags = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sum of WeightToSchedule over every order line, rebuilt from zero on each
        /// ReloadTotalWeight call.
        /// </summary>
        private int totalWeight;
        public int TotalWeight
        {
            get => totalWeight;
            private set
            {
                if (totalWeight == value)
                    return;

                totalWeight = value;
                OnPropertyChanged();
            }
        }

        private string trailer;
        public string Trailer
        {
            get => trailer;
            private set
            {
                if (string.Equals(trailer, value))
                    return;

                trailer = value;
                OnPropertyChanged();
            }
        }

        private VehicleInfoViewModel vehicle;
        public VehicleInfoViewModel Vehicle
        {
            get => vehicle;
            set
            {
                if (Equals(vehicle, value))
                    return;

                vehicle = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each getter returns a new DelegateCommand, so every binding read gets a new instance
        /// bound to the same handler.
        /// </summary>
        public DelegateCommand SelectDriverCommand => new DelegateCommand(SelectDriverDelegate);
        public DelegateCommand SelectTrailerCommand => new DelegateCommand(SelectTrailerDelegate);
        public DelegateCommand SelectPlateCommand => new DelegateCommand(SelectPlateDelegate);
        public DelegateCommand AddOrderCommand => new DelegateCommand(AddOrderDelegate);
        public DelegateCommand VerifyDisponibilityCommand => new DelegateCommand(VerifyDisponibilityDelegate);

        /// <summary>
        /// OrdersData and a Vehicle with an empty Trailers list are created up front, so bindings,
        /// SelectTrailerDelegate and ValidationsContinue have non-null objects before any vehicle
        /// is picked.
        /// </summary>
        public StepOneSchedulingPageViewModel(IScheduleService scheduleService,
                                         IUserPreferencesDependency preferences,
                                         IMapperDependency mapperDependency,
                                         INavigationService navigationService) : base(navigationService)
        {
            _scheduleService = scheduleService;
            _preferences = preferences;
            _mapper = mapperDependency.GetMapper();

            OrdersData = new ObservableCollection<OrderInfoViewModel>();
            Vehicle = new VehicleInfoViewModel()
            {
                Trailers = new List<string>()
            };
        }

        /// <summary>
        /// Handles results that come back from popups and later pages. Each key is checked on its
        /// own, so one return can carry several selections.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A confirmation coming back from a later step makes this page step back too, and it
            // forwards the same parameters.
            if (parameters.ContainsKey("ConfirmSchedule"))
            {
                await NavigationService.GoBackAsync(parameters);
                return;
            }

            if (parameters.ContainsKey("Driver"))
            {
                var optionSelected = parameters.GetValue<DriverInfoModel>("Driver");
                Driver = optionSelected;
            }

            if (parameters.ContainsKey("VehiclePlate"))
            {
                var optionSelected = parameters.GetValue<VehicleInfoModel>("VehiclePlate");
                var vehicleSelectedViewModel = _mapper.Map<VehicleInfoViewModel>(optionSelected);

                // TrailerId holds comma-separated plates. For example "AB1,CD2" becomes two
                // trailer entries, and an empty or null id gives an empty list. In both cases the
                // result is assigned to Trailers.
                vehicleSelectedViewModel.Trailers = !string.IsNullOrEmpty(vehicleSelectedViewModel.TrailerId)
                                                  ? vehicleSelectedViewModel.TrailerId.Split(',').ToList()
                                                  : vehicleSelectedViewModel.Trailers = new List<string>();

                Vehicle = vehicleSelectedViewModel;
                // Capacity is parsed with the invariant culture, so a dot is the decimal
                // separator. The cast truncates, so "30000.9" gives 30000. The totals are then
                // recomputed against the new capacity.
                EnableWeight = (int)decimal.Parse(Vehicle.Capacity, CultureInfo.InvariantCulture);
                ReloadTotalWeight();
            }

            if (parameters.ContainsKey("TrailerPlate"))
            {
                Trailer = parameters.GetValue<string>("TrailerPlate");
            }

            // Each returned order is wired and appended by ConfigureOrderViewModel, exactly like
            // the main order.
            if (parameters.ContainsKey("OrdersAdded"))
            {
                var optionsSelected = parameters.GetValue<List<OrderInfoViewModel>>("OrdersAdded");
                foreach (var order in optionsSelected)
                    ConfigureOrderViewModel(order);
            }
        }

        /// <summary>
        /// MainOrder and Products must be set before GetInitialData, because its request builders
        /// read MainOrder.Header and the presentation lookups read Products. The loaded order,
        /// which is null if loading failed, is then passed to the two-argument Initialize overload.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            MainOrder = parameters.GetValue<GetOrderDetailResponseModel>("OrderToSchedule");
            Products = parameters.GetValue<ProductListModel>("AllProducts");
            var mainOrder = await GetInitialData();
   
            Initialize(parameters, mainOrder);
        }

        /// <summary>
        /// Opens the shared selection popup with the transport vehicles. The chosen item returns to
        /// OnNavigatedTo under "VehiclePlate", as named by CustomReturnParameter.
        /// </summary>
        private async void SelectPlateDelegate()
        {
            var parameters = new NavigationParameters
            {
                { "AccountList", TransportData.Vehicles },
                { "ProjectTitle", "Selecciona un vehiculo" },
                { "CustomReturnParameter", "VehiclePlate" }
            };

            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true, true);
        }

        /// <summary>
        /// Lists only the trailers parsed from the currently selected vehicle. Before a vehicle is
        /// chosen, this is the empty list set in the constructor.
        /// </summary>
        private async void SelectTrailerDelegate()
        {
            var parameters = new NavigationParameters
            {
                { "AccountList", Vehicle.Trailers },
                { "ProjectTitle", "Selecciona un vehiculo" },
                { "CustomReturnParameter", "TrailerPlate" }
            };

            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true, true);
        }

        /// <summary>
        /// The chosen driver comes back under the "Driver" key and is stored as-is in
        /// OnNavigatedTo.
        /// </summary>
        private async void SelectDriverDelegate()
        {
            var parameters = new NavigationParameters
            {
                { "AccountList", TransportData.Drivers },
                { "ProjectTitle", "Selecciona un conductor" },
                { "CustomReturnParameter", "Driver"}
            };

            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true, true);
        }

        /// <summary>
        /// The loading indicator covers both the fetch of candidate orders and the popup
        /// navigation. Any exception is passed to ExceptionHelper.Handle.
        /// </summary>
        private async void AddOrderDelegate()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var parameters = new NavigationParameters
                    {
                        { "OrderToSchedule", MainOrder.Header }
                    };

                    var ordersToAdd = await GetOrdersToAdd();
                    parameters.Add("OrdersToAdd", ordersToAdd);

                    var response = await NavigationService.NavigateAsync("AddOrdersPopupPage", parameters);
                    // The analytics event is recorded only when navigation reports success.
                    if (response.Success)
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.View, "Agendamiento - Acoplar pedido");

                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        /// <summary>
        /// Proceeds only when ValidationsContinue passes. It then hands every attached order, the
        /// selections and the current totals to the second step.
        /// </summary>
        private async void VerifyDisponibilityDelegate()
        {
            if (!await ValidationsContinue())
                return;

            var parameters = new NavigationParameters
            {
                { "OrderToSchedule", OrdersData },
                { "Driver", Driver },
                { "VehiclePlate", Vehicle },
                { "TrailerPlate", Trailer },
                { "TotalWeight", TotalWeight },
                { "TotalBags", TotalBags },
                { "SelectedAccount", SelectedAccount }
            };

            var response = await NavigationService.NavigateAsync("StepTwoSchedulingPage", parameters);
            if (response.Success)
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.View, "Agendamiento - Verificar disponibilidad");
        }

        /// <summary>
        /// Returns the mapped main order, or null if an exception is raised before the mapping. The
        /// order is fully validated and added to OrdersData before this returns.
        /// </summary>
        private async Task<OrderInfoViewModel> GetInitialData()
        {
            OrderInfoViewModel mainOrderData = null;
            try
            {
                // Yields first, so the rest runs as a continuation instead of inside the
                // synchronous start of Initialize.
                await Task.Yield();
                using (LoadingComponent.Show())
                {
                    var request = GetRequestTransportData();
                    // Transport data must be stored before any selection command runs, because
                    // those commands read its lists.
                    TransportData = await _scheduleService.GetActiveDataTransport(request);

                    var requestOrderData = GetRequestMainOrderData();
                    List<GetOrderDetailResponseModel> mainOrderResponse = await _scheduleService.GetOrdersDataWithFilters(requestOrderData);

                    // Only the first order returned by the filtered query is used as the main
                    // order.
                    mainOrderData = _mapper.Map<OrderInfoViewModel>(mainOrderResponse
                                                                    ?.FirstOrDefault());
                    // The IsMainOrder flag is how ValidationsContinue later finds this order
                    // within OrdersData.
                    mainOrderData.IsMainOrder = true;
                    ValidateOrderState(mainOrderData);
                    ConfigureOrderViewModel(mainOrderData);
                }
            }
            catch (WsControlledErrorException validation)
            {
                // Controlled errors, such as those thrown by ValidateOrderState, show their
                // message and leave the page. Other errors leave the page first and are then
                // handled.
                await DialogsComponent.Alert(validation.Message);
               await NavigationService.GoBackAsync();
            }
            catch (Exception ex)
            {
                await NavigationService.GoBackAsync();
                await ExceptionHelper.Handle(ex, this);
            }

            return mainOrderData;
        }

        /// <summary>
        /// Rejects the main order unless every detail line matches a catalog presentation, by
        /// comparing the code as a string, whose upper-cased type equals the bag or mix constant.
        /// The order is also rejected when the summed pending quantity is 0. For example, lines
        /// pending 0 and 5 pass, while all-zero lines with all-zero combos throw.
        /// </summary>
        private void ValidateOrderState(OrderInfoViewModel mainOrderData)
        {
            int pendingQtty = 0;
            foreach (var product in mainOrderData.Details)
            {
                PresentationModel presentation = null;
                foreach (var productType in Products.Products)
                {
                    // The search stops at the first product type that has a presentation with this
                    // code.
                    presentation = productType.presentaciones.FirstOrDefault(present => present.codigo.ToString() == product.ProductCode);
                    if (presentation != null)
                    {
                        break;
                    }
                }

                if (presentation == null || (presentation.tipo.ToUpper() != CementoConstants.ProductTypeBags && presentation.tipo.ToUpper() != CementoConstants.ProductTypeMix))
                {
                    throw new WsControlledErrorException("Para agendar este pedido comunícate con nuestra línea de servicio al cliente.");
                }

                // Pending quantity counts both the combo parts and the line itself.
                pendingQtty += product.ComboDetails.Sum(combo => combo.QuantityPending);
                pendingQtty += product.QuantityPending;
            }

            if (pendingQtty == 0)
            {
                throw new WsControlledErrorException("Este pedido no tiene cantidades pendientes para agendar.");
            }
        }

        /// <summary>
        /// Prepares an order for editing and appends it to OrdersData. Lines get 1-based position
        /// strings ("1", "2", …) and a presentation, and their weight and quantity callbacks point
        /// back to this view model.
        /// </summary>
        private void ConfigureOrderViewModel(OrderInfoViewModel order)
        {
            order.EnableSchedule = true;
            order.Confirmation = false;
            int productPosition = 0;
            foreach (var product in order.Details)
            {
                PresentationModel presentation = null;

                productPosition ++;
                product.ProductPosition = productPosition.ToString();
                // Plain lines take their presentation from the catalog, which can be null if no
                // code matches. Lines with combo parts get a placeholder presentation described as
                // "Combo" with an empty type.
                if (product.ComboDetails?.Count == 0)
                {
                    foreach (var productType in Products.Products)
                    {
                        presentation = productType.presentaciones.FirstOrDefault(present => present.codigo.ToString() == product.ProductCode);
                        if (presentation != null)
                        {
                            break;
                        }
                    }

                    product.Presentation = presentation;
                }
                else
                {
                    product.Presentation = new PresentationModel()
                    {
                        descripcion = "Combo",
                        tipo = String.Empty
                    };
                }
                // These delegates are how a line's quantity change reaches ReloadTotalWeight and
                // how it asks for its maximum quantity.
                product.LoadTotalWeight = ReloadTotalWeight;
                product.GetMaxQtityAccordingWeight = GetMaxQtyEnabled;
                // The confirmed pending quantity starts equal to the pending quantity.
                product.QuantityPendingConfirmed = product.QuantityPending;

                foreach (var combo in product.ComboDetails)
                {
                    foreach (var productType in Products.Products)
                    {
                        presentation = productType.presentaciones.FirstOrDefault(present => present.codigo.ToString() == combo.ProductCode);
                        if (presentation != null)
                        {
                            break;
                        }
                    }

                    combo.Presentation = presentation;
                    combo.LoadTotalWeight = ReloadTotalWeight;
                    combo.GetMaxQtityAccordingWeight = GetMaxQtyEnabled;
                    combo.QuantityPendingConfirmed = combo.QuantityPending;

                    // Adds a combo's gross weight to the parent line. For example, 3 units with
                    // PesoBruto 42.5 add (int)127.5 = 127 to the product's WeightToSchedule. A
                    // negative quantity subtracts weight.
                    combo.LoadComboWeight = (int qttyToAdd) => {
                        product.WeightToSchedule += (int)(qttyToAdd * combo.Presentation.PesoBruto);
                    };
                }

            }

            // The order removes itself through this callback, which also recomputes the totals.
            order.DeleteOrderAction = DeleteOrder;
            OrdersData.Add(order);
        }

        /// <summary>
        /// Remaining capacity divided by one unit's weight, with the fraction dropped. For example,
        /// a capacity of 30000 with 24000 used and 50 per unit gives 120. The result is negative
        /// when the load is already over capacity.
        /// </summary>
        private double GetMaxQtyEnabled(double productWeight)
        {
            var WeightAvailable = EnableWeight - TotalWeight;
            return (int)(WeightAvailable / productWeight);
        }

        
        private void DeleteOrder(OrderInfoViewModel orderToDelete)
        {
            OrdersData.Remove(orderToDelete);
            ReloadTotalWeight();
        }

        /// <summary>
        /// Fetches candidate orders for the same client, plant and ship-to code. The helper
        /// receives a predicate that is true for any order number already present in OrdersData,
        /// and the remaining list is then mapped to view models.
        /// </summary>
        private async Task<List<OrderInfoViewModel>> GetOrdersToAdd()
        {
            var requestOrderData = GetRequestOrderData();

            List<GetOrderDetailResponseModel> OrdersToAddResponse = await _scheduleService.GetOrdersDataWithFilters(requestOrderData);
            OrdersToAddResponse = ListManageHelper<GetOrderDetailResponseModel>.DeleteDataFromList(OrdersToAddResponse,
                                                                                            validationElement => OrdersData.Any(order => order.Header.OrderNumber == validationElement.Header.OrderNumber))
                                                                               .ToList();

            return _mapper.Map<List<OrderInfoViewModel>>(OrdersToAddResponse);
        }

        /// <summary>
        /// Rebuilds TotalWeight and TotalBags from the current lines and marks every order as
        /// schedulable and unconfirmed. It runs through the line callbacks on each quantity change,
        /// as well as after a vehicle change and after a deletion.
        /// </summary>
        private void ReloadTotalWeight()
        {
            TotalWeight = 0;
            TotalBags = 0;
            foreach (var order in OrdersData)
            {
                order.EnableSchedule = true;
                order.Confirmation = false;

                foreach (var product in order.Details)
                {
                    // A product with combo parts contributes the sums of its combos. Its own
                    // WeightToSchedule and QuantityToSchedule are not added.
                    if (product.ComboDetails?.Count > 0)
                    {
                        TotalWeight = TotalWeight + product.ComboDetails.Sum(combo => combo.WeightToSchedule);
                        TotalBags = TotalBags + product.ComboDetails.Sum(combo => combo.QuantityToSchedule);
                    }
                    else
                    {
                        TotalWeight += product.WeightToSchedule;
                        TotalBags += product.QuantityToSchedule;
                    }
                }
            }

            // Fraction of the vehicle capacity in use, 0..1 while within limit. Example: 24000 kg
            // scheduled on a 30000 kg capacity gives 0.8. EnableWeight is 0 until a vehicle is
            // picked, and the load counts as 0 until then.
            PercentageLoaded = EnableWeight == 0 ? 0 : (decimal)TotalWeight / (decimal)EnableWeight;
            ProgressTruckWeight = PercentageLoaded;

            // At or below full capacity nothing more happens. For example, 24000 of 30000 gives
            // 0.8 and the values stay as they are.
            if (PercentageLoaded <= 1)
            {

            }
            else
            {
                // Over capacity, for example 31000 of 30000, every line and combo quantity is
                // reset to 0. The weight callback is detached during each reset and reattached
                // afterwards, so the reset runs with no weight callback attached.
                foreach (var order in OrdersData)
                {
                    foreach (var product in order.Details)
                    {
                        product.LoadTotalWeight = null;
                        product.SetQuantityValue(0);
                        foreach (var combo in product.ComboDetails)
                        {
                            combo.LoadTotalWeight = null;
                            combo.SetQuantityValue(0);
                            combo.LoadTotalWeight = ReloadTotalWeight;

                        }
                        product.LoadTotalWeight = ReloadTotalWeight;
                    }
                }

                // The totals are recomputed once more from the reset quantities.
                ReloadTotalWeight();
            }

        }

        /// <summary>
        /// Checks run in a fixed order: vehicle plate, then a positive quantity on the main order,
        /// then driver. Only the first failure is shown.
        /// </summary>
        private async Task<bool> ValidationsContinue()
        {
            if (string.IsNullOrEmpty(Vehicle.Plate))
            {
                await DialogsComponent.Alert("El campo vehiculo es requerido");
                return false;
            }

            // Finds the order flagged in GetInitialData. A line counts as added if it, or any of
            // its combo parts, has a quantity to schedule above 0.
            var mainorder = OrdersData.First(order => order.IsMainOrder);
            var orderWithProductsAdded = mainorder.Details.FirstOrDefault(product => product.QuantityToSchedule > 0 || product.ComboDetails.FirstOrDefault(combo => combo.QuantityToSchedule > 0) != null);

            if (orderWithProductsAdded == null)
            {
                // Capacity is shown in tonnes by dividing by 1000.0. For example, 30000 is shown
                // as 30.
                await DialogsComponent.Alert(String.Format("Las cantidades totales para el agendamiento del pedido principal deben ser mayores a 0 Toneladas y menores o iguales a {0} Toneladas correspondientes a la capacidad del Vehículo seleccionado.", EnableWeight / 1000.0));
                return false;
            }

            if (Driver == null)
            {
                await DialogsComponent.Alert("El campo conductor es requerido");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Built from MainOrder.Header, so MainOrder must already be set when GetInitialData calls
        /// this.
        /// </summary>
        private TransportInfoRequestModel GetRequestTransportData()
        {
            return new TransportInfoRequestModel()
            {
                CodDest = MainOrder.Header.ShipToCode,
                CodSol = MainOrder.Header.OrderNumber,
                CodUsr = MainOrder.Header.ShipCondCode,
                GetAllData = true
            };
        }

        /// <summary>
        /// Asks for orders dated from one month before today through today, in yyyy-MM-dd format,
        /// restricted by the flags set below.
        /// </summary>
        private string GetRequestOrderData()
        {
            var request = new OrderComplementaryRequestModel
            {
                Nit = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),

                ClientCode = SelectedAccount.Client,
                IdPlant = MainOrder.Header.PlantCodeToScheduling,
                ShipToCode = MainOrder.Header.ShipToCode,

                InitDate = DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd"),
                FinalDate = DateTime.Today.ToString("yyyy-MM-dd"),

                OnlyAllowWithDrawBagOrders = true,
                HasTrakingAllOrders = true,
                UnGroupedLines = true,
                HasPendingQuantities = true
            };

            // Turns every public property with a non-null value into Name=value, with the value
            // URL-encoded through ToString, and joins the pairs with "&". A property is left out
            // only when its value is null.
            var properties = from p in request.GetType().GetProperties()
                             where p.GetValue(request, null) != null
                             select p.Name + "=" + HttpUtility.UrlEncode(p.GetValue(request, null).ToString());

            return String.Join("&", properties.ToArray());
        }


        /// <summary>
        /// Queries a single order by its number, using the same tracking and ungrouped-lines flags.
        /// The result is serialized into a query string in the same way as GetRequestOrderData.
        /// </summary>
        private string GetRequestMainOrderData()
        {
            var request = new OrderComplementaryRequestModel
            {
                Nit = _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),

                OrderNumber = MainOrder.Header.OrderNumber,

                HasTrakingAllOrders = true,
                UnGroupedLines = true
            };

            var properties = from p in request.GetType().GetProperties()
                             where p.GetValue(request, null) != null
                             select p.Name + "=" + HttpUtility.UrlEncode(p.GetValue(request, null).ToString());

            return string.Join("&", properties.ToArray());
        }
    }
}
