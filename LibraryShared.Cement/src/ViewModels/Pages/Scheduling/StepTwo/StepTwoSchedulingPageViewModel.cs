/*
 * Runs the second scheduling step, where the user picks a delivery day and an hour segment and
 * then confirms a booking for the orders passed in from the previous step. Picking a day, through
 * each day's ChangeDate event, releases any held hour, loads that day's active schedules and
 * starts a countdown. Opening hours fetches the available segments and shows them in a modal
 * popup; the chosen segment comes back through OnNavigatedTo and is sent to
 * CheckAvailableSchedules. The booking id from those calls is kept in _checkAvailavilityId and
 * reused by later check, release and confirm requests, so the order of these calls matters. When
 * the countdown hits zero or confirmation fails, CancelTimer releases the hour and clears the
 * date, and the user has to start again.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Helper;
using Common.Cemento.Resources;
using Domain.Base.Models;
using Domain.Base.Services.PortalLogin;
using Domain.Request.Schedule;
using Domain.Request.Schedule.AvailableSchedules;
using Domain.Request.Schedule.BlockSelectedHour;
using Domain.Request.Schedule.ConfirmSchedule;
using Domain.Response;
using Domain.Response.Schedule;
using Domain.Response.Schedule.AvailableSchedules;
using Domain.Response.Schedule.BlockSelectedHour;
using Domain.Response.Schedule.ConfirmSchedule;
using Domain.Services;
using FFImageLoading.Svg.Forms;
using LibraryShared.Cement.Views.Pages.Scheduling;
using LibraryShared.Classes.Components.Timer;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling.StepTwo
{
    /// <summary>
    /// Holds the selected date, held hour segment and booking id across the page's life. Destroy
    /// releases the hour unless a confirmation already went through.
    /// </summary>
    public class StepTwoSchedulingPageViewModel : ScheduleViewModelBase
    {

        private readonly IMapper _mapper;
        private readonly IScheduleService _scheduleService;
        private readonly ITimerComponent _timerComponent;
        private readonly IUserPortalLoginService _userPortalLogin;

        /// <summary>
        /// Booking id from the last CheckAvailableSchedules call, or the AppId of a pre-scheduled
        /// segment. SetCheckScheduleModel uses it to pick the request Type, and the confirm request
        /// sends it as IdBooking.
        /// </summary>
        private string _checkAvailavilityId;
        /// <summary>
        /// True while the hours popup is open. OpenHoursDelegate sets it, OnNavigatedTo resets it,
        /// and CancelTimer reads it to decide whether it must close the popup.
        /// </summary>
        private bool _isSelectingHours;
        /// <summary>
        /// Set just before navigating back after a confirmation, so that Destroy does not release
        /// an hour that has already been booked.
        /// </summary>
        private bool _scheduleConfirmed;
        private DateTime? SelectedDate { get; set; }
        private UserModel _userInfo;
        private List<OrderInfoViewModel> Orders { get; set; }

        public bool IsRunningLocalTimer { get; private set; } = false;

        private DriverInfoModel _driver;
        public DriverInfoModel Driver { get => _driver; private set => SetProperty(ref _driver, value); }

        public string Trailer { get; private set; }

        private VehicleInfoViewModel _vehicle;
        public VehicleInfoViewModel Vehicle { get => _vehicle; private set => SetProperty(ref _vehicle, value); }

        private int _totalWeight;
        public int TotalWeight { get => _totalWeight; set => SetProperty(ref _totalWeight, value); }

        private int _totalBags;
        public int TotalBags { get => _totalBags; private set => SetProperty(ref _totalBags, value); }

        private bool _isValidDateSelected;
        public bool IsValidDateSelected { get => _isValidDateSelected; set => SetProperty(ref _isValidDateSelected, value); }

        private ObservableCollection<DateToScheduleViewModel> _nextDays;
        public ObservableCollection<DateToScheduleViewModel> NextDays { get => _nextDays; set => SetProperty(ref _nextDays, value); }

        private AvailabilitySegmentModel _selectedHourSegment;
        public AvailabilitySegmentModel SelectedHour { get => _selectedHourSegment; set => SetProperty(ref _selectedHourSegment, value); }

        private ObservableCollection<PreviousSchedulesViewModel> _previousActiveSchedules;
        public ObservableCollection<PreviousSchedulesViewModel> PreviousActiveSchedules { get => _previousActiveSchedules; private set => SetProperty(ref _previousActiveSchedules, value); }

        private int _minutes;
        public int Minutes { get => _minutes; set => SetProperty(ref _minutes, value); }

        private int _seconds;
        public int Seconds { get => _seconds; set => SetProperty(ref _seconds, value); }

        private bool _showTodayDisclaimer;
        public bool ShowTodayDisclaimer { get => _showTodayDisclaimer; set => SetProperty(ref _showTodayDisclaimer, value); }

        private TimerStatusEnum _state;
        public TimerStatusEnum State { get => _state; set => SetProperty(ref _state, value); }

        /// <summary>
        /// Guards CancelTimer against running again while an earlier call is still awaiting.
        /// </summary>
        private bool _cancelBusy = false;
        /// <summary>
        /// Starts as true, so CancelTimer does nothing until ChangeSelectedDate starts a countdown
        /// and sets this to false.
        /// </summary>
        private bool _timerCanceled = true;


        public DelegateCommand OpenHoursCommand => new DelegateCommand(OpenHoursDelegate);
        public DelegateCommand ConfirmScheduleCommand => new DelegateCommand(ConfirmScheduleDelegate);

        public StepTwoSchedulingPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency,
            ITimerComponent timerComponent, IUserPortalLoginService userPortalLogin, IScheduleService scheduleService) : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
            _scheduleService = scheduleService;
            _timerComponent = timerComponent;
            _userPortalLogin = userPortalLogin;
            SelectedHour = new AvailabilitySegmentModel();

            // Removing the handler before adding it means this instance never ends up subscribed
            // twice to the injected timer's Action.
            _timerComponent.Stop();
            _timerComponent.Action -= UpateTimer;
            _timerComponent.Action += UpateTimer;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // First throws if no order in the collection has IsMainOrder set. Initialize needs
            // exactly that main order for the base setup.
            var ordersToSchedule = parameters.GetValue<ObservableCollection<OrderInfoViewModel>>("OrderToSchedule");
            var mainOrder = ordersToSchedule.First(order => order.IsMainOrder);
            // The kept orders are fresh objects from the mapper round-trip. Each keeps only
            // products that still have something to schedule, and empty orders other than the main
            // one are dropped.
            var filteredOrders = FilterOrdersAdded(ordersToSchedule);
            Orders = filteredOrders;
            Driver = parameters.GetValue<DriverInfoModel>("Driver");
            Vehicle = parameters.GetValue<VehicleInfoViewModel>("VehiclePlate");
            Trailer = parameters.GetValue<string>("TrailerPlate");
            TotalWeight = parameters.GetValue<int>("TotalWeight");
            TotalBags = parameters.GetValue<int>("TotalBags");

            // Sets up the base class from the main order; MainOrderData, which the request
            // builders use, is read from the base class. GetInitialData is async void, so
            // Initialize returns before the days finish loading.
            Initialize(parameters, mainOrder);
            GetInitialData();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Coming back from the hours popup means the popup is closed, so CancelTimer must not
            // try to pop it again.
            _isSelectingHours = false;
            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                IsRunningLocalTimer = false;
            }

            if (parameters.ContainsKey("SelectedHour"))
            {
                var hourToReplace = parameters.GetValue<AvailabilitySegmentModel>("SelectedHour");
                // Choosing the segment that is already held does nothing, so no extra service call
                // is made.
                if (SelectedHour.SegmentID != hourToReplace.SegmentID)
                {
                    try
                    {
                        using (LoadingComponent.Show())
                        {
                            // A pre-scheduled segment already has a booking, so only the current
                            // hour is released. ChangeStateHourSegment skips pre-scheduled
                            // segments, so releasing one only clears the id.
                            if (hourToReplace.PreSchedule)
                            {
                                await ChangeStateHourSegment(SelectedHour, true);
                            }
                            else
                            {
                                // Leaving a pre-scheduled hour clears its AppId, so the check
                                // request for the new hour goes out without an IdBooking and with
                                // Type "C" instead of "M".
                                if (SelectedHour.PreSchedule) _checkAvailavilityId = null;
                                await ChangeStateHourSegment(hourToReplace, false);
                            }
                            // For a pre-scheduled segment the id becomes its own AppId, replacing
                            // whatever the release call left. Otherwise the id set by
                            // ChangeStateHourSegment is kept.
                            _checkAvailavilityId = hourToReplace.PreSchedule ? hourToReplace.Schedule.AppId.ToString() : _checkAvailavilityId;
                        }
                    }
                    catch (Exception exception)
                    {
                        await ExceptionHelper.Handle(exception, this);
                        // On failure SelectedHour keeps the old segment, and no analytics event is
                        // recorded.
                        return;
                    }
                    // SelectedHour is replaced only when the lock or release call succeeded.
                    SelectedHour = hourToReplace;
                    var aditionalInformation = new Dictionary<string, string> { { "HourSelected", Newtonsoft.Json.JsonConvert.SerializeObject(SelectedHour.ToString()) } };
                    Common.Shared.Classes.Helpers.AppCenterAnalyticsHelper.RegisterEvent(Common.Shared.Classes.Helpers.TypeEvent.Viewed, "Agendamiento - Rango de hora seleccionado", aditionalInformation);
                }
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            IsRunningLocalTimer = false;
            _timerComponent.Stop();
            _timerComponent.Action -= UpateTimer;
            // The release call is not awaited, so teardown goes on while the request is still
            // running.
            if (!_scheduleConfirmed)
            {
                ChangeStateHourSegment(SelectedHour, true);
            }
        }

        private async void ConfirmScheduleDelegate()
        {
            // Stops early when there is no date or no hour. ValidateSelectedData has already shown
            // the alert.
            if (!ValidateSelectedData()) { return; }
            try
            {
                using (LoadingComponent.Show())
                {
                    // The countdown is frozen and shown as zero while confirming, so it cannot
                    // expire halfway through the calls below.
                    Minutes = 0;
                    Seconds = 0;
                    State = TimerStatusEnum.Params;
                    _timerComponent.Stop();
                    // A pre-scheduled hour is checked again before confirming.
                    // _checkAvailavilityId already holds its AppId, so the request uses Type "M",
                    // and the id it returns is the one the confirmation sends.
                    if (SelectedHour.PreSchedule)
                    {
                        var availableRequest = SetCheckScheduleModel(SelectedHour);
                        var response = await _scheduleService.CheckAvailableSchedules(availableRequest);
                        _checkAvailavilityId = response.IdBooking;
                    }

                    // The user info is fetched once and cached, because
                    // SetConfirmScheduleRequestModel reads _userInfo.Email.
                    if (_userInfo == null)
                    {
                        _userInfo = await _userPortalLogin.GetUserInfoAsync();
                    }

                    var confirmRequest = SetConfirmScheduleRequestModel();
                    var confirmationResponse = await _scheduleService.ConfirmSchedule(confirmRequest);

                    var parameter = new NavigationParameters
                    {
                        { "OrderToSchedule", Orders },
                        { "SelectedAccount", SelectedAccount},
                        { "ConfirmScheduleResponse", confirmationResponse },
                        { "Driver", Driver },
                        { "VehiclePlate", Vehicle },
                        { "SelectedHour", SelectedHour },
                        { "TotalWeight", TotalWeight },
                        { "TotalBags", TotalBags },
                        { "ConfirmSchedule", true }
                    };
                    // Must be set before GoBackAsync. Going back can trigger Destroy, which would
                    // otherwise release the hour that was just booked.
                    _scheduleConfirmed = true;
                    await NavigationService.GoBackAsync(parameter, animated: false);
                    Common.Shared.Classes.Helpers.AppCenterAnalyticsHelper.RegisterEvent(Common.Shared.Classes.Helpers.TypeEvent.Viewed, "Agendamiento - Confirmar");
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
                // After a failed confirmation the hour is released and the date cleared, because
                // the timer was already stopped above. This only happens if a date selection
                // started a countdown.
                CancelTimer();
            }
        }

        private async void OpenHoursDelegate()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var availableRequest = SetAvailableScheduleModel();
                    var schedules = await _scheduleService.GetAvailableSchedules(availableRequest);
                    // The segment already held is left out of the popup list. First throws if the
                    // service no longer returns that SegmentID, and the catch below handles it.
                    if (!string.IsNullOrEmpty(SelectedHour.StartHour))
                    {
                        schedules.AvailabilitySegments.Remove(schedules.AvailabilitySegments.First(hours => hours.SegmentID == SelectedHour.SegmentID));
                    }
                    var parameters = new NavigationParameters
                {
                    { "AccountList", schedules.AvailabilitySegments }
                };
                    var result = await NavigationService.NavigateAsync("SelectHoursPopupPage", parameters, true);
                    // Set from whether the popup was shown; OnNavigatedTo clears it when the popup
                    // returns.
                    _isSelectingHours = result.Success;
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }

        /// <summary>
        /// Sends a check request for the segment: a release when setFree is true, otherwise a hold.
        /// Segments that are pre-scheduled, or whose text equals Messages.SelectMessage, skip the
        /// service.
        /// </summary>
        private async Task ChangeStateHourSegment(AvailabilitySegmentModel hourToReplace, bool setFree)
        {
            CheckHourScheduleResponseModel availableLockResponse = null;
            if (!hourToReplace.PreSchedule && !hourToReplace.ToString().Equals(Messages.SelectMessage))
            {
                var availableRequest = SetCheckScheduleModel(hourToReplace, setFree);
                availableLockResponse = await _scheduleService.CheckAvailableSchedules(availableRequest);
            }
            // The id is always overwritten, even after a release. A skipped call leaves it null.
            _checkAvailavilityId = availableLockResponse?.IdBooking;
            hourToReplace = setFree ? new AvailabilitySegmentModel() : hourToReplace;
        }

        /// <summary>
        /// Maps the view models to response models so ListManageHelper can filter them, then maps
        /// the survivors back.
        /// </summary>
        private List<OrderInfoViewModel> FilterOrdersAdded(ObservableCollection<OrderInfoViewModel> orderInfoViewModels)
        {
            var orderWithProductsAdded = _mapper.Map<List<GetOrderDetailResponseModel>>(orderInfoViewModels);
            var filteredList = ListManageHelper<GetOrderDetailResponseModel>.DeleteDataFromList(orderWithProductsAdded, ValidateDeleteOrder);
            return _mapper.Map<List<OrderInfoViewModel>>(filteredList);
        }
        /// <summary>
        /// Trims the order's products in place, then marks the order for removal only when it is
        /// not the main order and has no products left. The main order is kept even when it is
        /// empty.
        /// </summary>
        private bool ValidateDeleteOrder(GetOrderDetailResponseModel orderToValidate)
        {
            orderToValidate.Details = ListManageHelper<OrderDetailModel>.DeleteDataFromList(orderToValidate.Details, ValidateDeleteProduct).ToList();
            return !orderToValidate.IsMainOrder && orderToValidate.Details.Count() == 0;
        }

        private bool ValidateDeleteProduct(OrderDetailModel validationElement)
        {
            // A product is removed only when it has no combo child with a quantity above zero and
            // its own QuantityToSchedule is 0.
            var combo = validationElement.ComboDetails?.Where(combo => combo.QuantityToSchedule > 0)?.ToList();
            return combo.Count() == 0 && validationElement.QuantityToSchedule == 0;
        }

        /// <summary>
        /// Loads the days that can be scheduled. On failure it leaves the page first and then
        /// reports the error.
        /// </summary>
        private async void GetInitialData()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var datesToSchedule = await _scheduleService.GetNextDays();
                    var datesToScheduleVM = _mapper.Map<List<DateToScheduleViewModel>>(datesToSchedule);
                    NextDays = new ObservableCollection<DateToScheduleViewModel>(datesToScheduleVM);
                    foreach (var day in NextDays)
                    {
                        // Each day calls ChangeSelectedDate when it is tapped. The bool result
                        // goes back to the day that raised the event.
                        day.ChangeDate += ChangeSelectedDate;
                    }
                }
            }
            catch (Exception exception)
            {
                await NavigationService.GoBackAsync();
                await ExceptionHelper.Handle(exception, this);
            }
        }

        private async Task<bool> ChangeSelectedDate(DateTime selectedDate)
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // Tapping the day that is already selected returns false and leaves the hour,
                    // the schedules and the timer as they are.
                    if (SelectedDate == selectedDate) return false;
                    SelectedDate = selectedDate;

                    // Every day is unmarked here; marking the new day is left to the day that
                    // raised the event, based on the returned value.
                    foreach (var day in NextDays)
                    {
                        day.IsDateSelected = false;
                    }

                    // A hold on the old day's hour is released before the new day's schedules
                    // load.
                    await ClearSelectedHourSegment();

                    var schedulesConsulted = await ConsultActivesSchedules();
                    // If the schedules failed to load, the countdown below still starts, but
                    // IsValidDateSelected stays false.
                    IsValidDateSelected = schedulesConsulted;
                    _timerComponent.Stop();
                    // Re-arms CancelTimer for this countdown. The timer is stopped first, so
                    // picking another day restarts the count at 180.
                    _timerCanceled = false;
                    _timerComponent.Start(180);
                    return schedulesConsulted;
                }
            }
            catch (Exception exception)
            {
                await NavigationService.GoBackAsync();
                await ExceptionHelper.Handle(exception, this);
                return false;
            }
        }

        /// <summary>
        /// Does nothing when no hour is held (StartHour is empty). Otherwise it releases the hour
        /// and replaces it with an empty segment.
        /// </summary>
        private async Task ClearSelectedHourSegment()
        {
            if (string.IsNullOrEmpty(SelectedHour.StartHour)) return;
            await ChangeStateHourSegment(SelectedHour, true);
            SelectedHour = new AvailabilitySegmentModel();
        }

        private async Task<bool> ConsultActivesSchedules()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // An embedded SVG resource, loaded below from the assembly that defines
                    // ImageResourceExtension.
                    var iconExpandibleItem = "LibraryShared.Resources.Images.Shared.arrow-down.svg";
                    var requestCurrentSchedules = new ActiveScheduleRequestModel
                    {
                        CodSolicitante = MainOrderData.Header.SoldToCode,
                        CodDestinatario = MainOrderData.Header.ShipToCode,
                        Date = SelectedDate ?? DateTime.Today
                    };

                    var previousSchedules = await _scheduleService.GetActiveSchedules(requestCurrentSchedules);
                    var previousSchedulesViewModel = _mapper.Map<List<PreviousSchedulesViewModel>>(previousSchedules);
                    PreviousActiveSchedules = new ObservableCollection<PreviousSchedulesViewModel>(previousSchedulesViewModel);

                    // The service result carries no plant name or icon, so every row gets the main
                    // order's parent plant name and the shared expand icon.
                    foreach (var schedule in PreviousActiveSchedules)
                    {
                        schedule.PlantName = MainOrderData.Header.PlantNameParent;
                        schedule.ExpandIcon = SvgImageSource.FromResource(iconExpandibleItem, typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                await ExceptionHelper.Handle(e, this);
                return false;
            }
        }

        private async void UpateTimer()
        {
            // Runs on every timer tick: it copies the remaining time and state into bindable
            // properties before any check.
            Minutes = _timerComponent.RemainTime.Minutes;
            Seconds = _timerComponent.RemainTime.Seconds;
            State = _timerComponent.State;

            // When the top page is not this step, the countdown stops and nothing expires.
            var currentPage = Prism.Common.PageUtilities.GetCurrentPage(Application.Current.MainPage);
            if (!currentPage.GetType().Equals(typeof(StepTwoSchedulingPage)))
            {
                _timerComponent.Stop();
                return;
            }

            // At zero the user is told the time is up and, after the alert closes, the selection
            // is cleared.
            if (_timerComponent.RemainTime == TimeSpan.Zero)
            {
                await DialogsComponent.Alert("El tiempo para realizar tu agendamiento ha terminado. Selecciona nuevamente una fecha para consultar las agendas disponibles", "Aceptar");
                CancelTimer();
            }
        }

        private async void CancelTimer()
        {
            // Runs only once per countdown. _timerCanceled becomes true at the end of a successful
            // run, and _cancelBusy blocks calls that overlap.
            if (_timerCanceled || _cancelBusy) return;

            _cancelBusy = true;

            try
            {
                using (LoadingComponent.Show())
                {
                    IsValidDateSelected = false;
                    PreviousActiveSchedules = null;
                    // The hour is released before SelectedHour is cleared, because the release
                    // request is built from the held segment.
                    await ChangeStateHourSegment(SelectedHour, true);
                    SelectedHour = new AvailabilitySegmentModel();
                    foreach (var day in NextDays)
                        day.IsDateSelected = false;

                    SelectedDate = default;
                    _timerCanceled = true;
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
                return;
            }

            // Closes the hours popup if it is open, since its segments belong to the date that was
            // just cleared.
            if (_isSelectingHours)
                await NavigationService.GoBackAsync(useModalNavigation: true);

            _cancelBusy = false;
        }

        private bool ValidateSelectedData()
        {
            // The alert is not awaited, so the method returns false at once while the message is
            // shown.
            if (!SelectedDate.HasValue)
            {
                DialogsComponent.Alert("El campo fecha es requerido.", "Aceptar");
                return false;
            }
            else if (SelectedHour.SegmentID == 0)
            {
                // A SegmentID of 0 counts as no hour, which is what a new AvailabilitySegmentModel
                // set after a release carries here.
                DialogsComponent.Alert("El campo hora es requerido.", "Aceptar");
                return false;
            }
            else return true;
        }

        private ConfirmScheduleRequestModel SetConfirmScheduleRequestModel()
        {
            // TotalOrderTons divides the weight by 1000: a TotalWeight of 35500 gives 35.5. This
            // requires _userInfo, Driver and Vehicle to be set.
            var scheduleModel = new ConfirmScheduleRequestModel
            {
                ClientName = MainOrderData.Header.ShitoDesc,
                DeliveryDate = SelectedDate ?? DateTime.Today,
                Driver = Driver.UcrCode,
                DriverName = Driver.DriverName,
                Email = _userInfo.Email,
                Hour = SelectedHour.StartHour,
                IdBooking = _checkAvailavilityId,
                Nit = SelectedAccount.NIT,
                PlantName = MainOrderData.Header.PlantNameParent,
                Plate = Vehicle.Plate,
                Trailer = Trailer,
                ShipToCode = MainOrderData.Header.ShipToCode,
                SoldToCode = MainOrderData.Header.SoldToCode,
                TotalOrderTons = (decimal)TotalWeight / 1000,
                CodRegional = SelectedAccount.RegionalCode,
                Products = new List<ProductPresentationRequestModel>(),
                ProductsPresentation = new List<ProductPresentationRequestModel>()
            };

            foreach (var order in Orders)
            {
                // A product is included when it has its own quantity or at least one combo child
                // with a quantity above zero.
                var products = order.Details.Where(product => product.QuantityToSchedule > 0 || product.ComboDetails?.FirstOrDefault(combo => combo.QuantityToSchedule > 0) != null).ToList();
                foreach (var product in products)
                {
                    var mainProduct = GetProductObject(product, order);
                    scheduleModel.ProductsPresentation.Add(mainProduct);
                    // The parent always goes into ProductsPresentation. Products gets its combo
                    // children with a quantity instead of the parent; with no such children it
                    // gets the parent itself. Example: combos with quantities 10 and 0 add only
                    // the 10 child to Products.
                    var combohijos = new List<ProductPresentationRequestModel>();
                    foreach (var comboDetail in product.ComboDetails)
                    {
                        if (comboDetail.QuantityToSchedule > 0)
                        {
                            combohijos.Add(GetProductObject(comboDetail, order));
                        }
                    }
                    if (combohijos.Count() != 0)
                    {
                        scheduleModel.Products.AddRange(combohijos);
                    }
                    else
                    {
                        scheduleModel.Products.Add(mainProduct);
                    }
                }
            }

            return scheduleModel;
        }

        /// <summary>
        /// DeliveryDate is the selected day, or today, at midnight plus the time of day of the
        /// segment's StartDate; a 14:30 start gives 14:30 on that day. Weight is divided by 1000 as
        /// above.
        /// </summary>
        private ProductPresentationRequestModel GetProductObject(OrderDetailViewModel product, OrderInfoViewModel order)
            => new ProductPresentationRequestModel
            {
                DeliveryDate = (SelectedDate ?? DateTime.Today) + SelectedHour.StartDate.TimeOfDay,
                Order = order.Header.OrderNumber,
                Position = product.NumPosition,
                ProductCode = product.ProductCode,
                ProductName = product.ProductDesc,
                Quantity = product.QuantityToSchedule,
                QuantityPendingCurrent = product.QuantityPending,
                WeightScheduling = (decimal)product.WeightToSchedule / 1000,
                Presentation = product.Presentation.descripcion
            };

        /// <summary>
        /// Builds the request for available hour segments. Products with combo children send only
        /// the children whose quantity is above zero; other products send themselves.
        /// </summary>
        private AvailableScheduleRequestModel SetAvailableScheduleModel()
        {
            var availableRequest = new AvailableScheduleRequestModel
            {
                Client = MainOrderData.Header.SoldToCode,
                ConsultationDate = SelectedDate ?? DateTime.Today,
                Incoterm = "RET",
                OrderNumber = MainOrderData.Header.OrderNumber,
                PlantCenter = MainOrderData.Header.PlantCodeToScheduling,
                DetailProductSchedulerSegments = new List<ProductAvailableModel>()
            };
            // Example: a product with quantity 0 and combos of 5 and 0 adds one line, for the
            // combo with 5.
            foreach (var order in Orders)
            {
                var products = order.Details.Where(product => product.QuantityToSchedule > 0 || product.ComboDetails.Sum(combo => combo.QuantityToSchedule) > 0).ToList();
                foreach (var product in products)
                {
                    if (product.ComboDetails?.Count() > 0)
                    {
                        foreach (var combo in product.ComboDetails)
                        {
                            if (combo.QuantityToSchedule == 0) { continue; }
                            // int.Parse throws a FormatException on a non-numeric position;
                            // OpenHoursDelegate's catch handles it.
                            availableRequest.DetailProductSchedulerSegments.Add(new ProductAvailableModel
                            {
                                Position = int.Parse(combo.NumPosition),
                                Product = combo.ProductCode,
                                Quantity = combo.QuantityToSchedule
                            });
                        }
                    }
                    else
                    {
                        availableRequest.DetailProductSchedulerSegments.Add(new ProductAvailableModel
                        {
                            Position = int.Parse(product.NumPosition),
                            Product = product.ProductCode,
                            Quantity = product.QuantityToSchedule
                        });
                    }
                }
            }
            return availableRequest;
        }

        /// <summary>
        /// Type is "L" when releasing; otherwise it is "C" when there is no booking id yet and "M"
        /// when there is one. The product lines follow the same combo rules as
        /// SetAvailableScheduleModel, but positions stay as strings.
        /// </summary>
        private CheckHourSchedulingRequestModel SetCheckScheduleModel(AvailabilitySegmentModel selectedHour, bool setFree = false)
        {
            var request = new CheckHourSchedulingRequestModel
            {
                AddressCode = MainOrderData.Header.SoldToCode,
                Client = MainOrderData.Header.ShipToCode,
                DateFrom = selectedHour.StartDate,
                DateTo = selectedHour.EndDate,
                Dock = selectedHour.Dock,
                Incoterm = "RET",
                PlantCenter = MainOrderData.Header.PlantCodeToScheduling,
                IdBooking = _checkAvailavilityId,
                Type = setFree ? "L" : string.IsNullOrEmpty(_checkAvailavilityId) ? "C" : "M",
                UnloadType = MainOrderData.Header.UnLoadType,
                Products = new List<ProductCheckHourModel>()
            };

            // Every line carries the segment's full StartDate as its delivery date, not the
            // selected day plus a time.
            foreach (var order in Orders)
            {
                var products = order.Details.Where(product => product.QuantityToSchedule > 0 || product.ComboDetails.Sum(combo => combo.QuantityToSchedule) > 0).ToList();
                foreach (var product in products)
                {
                    if (product.ComboDetails?.Count() > 0)
                    {
                        foreach (var combo in product.ComboDetails)
                        {
                            if (combo.QuantityToSchedule == 0) { continue; }
                            request.Products.Add(new ProductCheckHourModel
                            {
                                DeliveryDate = selectedHour.StartDate,
                                OrderNumber = order.Header.OrderNumber,
                                Position = combo.NumPosition,
                                ProductCode = combo.ProductCode,
                                Quantity = combo.QuantityToSchedule
                            });
                        }
                    }
                    else
                    {
                        request.Products.Add(new ProductCheckHourModel
                        {
                            DeliveryDate = selectedHour.StartDate,
                            OrderNumber = order.Header.OrderNumber,
                            Position = product.NumPosition,
                            ProductCode = product.ProductCode,
                            Quantity = product.QuantityToSchedule
                        });
                    }
                }
            }

            return request;
        }


    }
}
