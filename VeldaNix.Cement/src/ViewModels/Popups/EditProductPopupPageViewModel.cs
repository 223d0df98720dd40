/*
 * Lets the user edit the quantity and delivery date of one order line in a popup. Initialize takes
 * the modify-order service and the line from the navigation parameters, then copies the line's
 * quantity and date into the editable properties. OpenCalendar builds the list of selectable
 * delivery days from the holiday service and opens a modal date popup. The picked date comes back
 * through OnNavigatedTo under "SelectedDate" and replaces Dateselected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Domain.Cemento;
using Domain.Cemento.Services;
using Domain.Response;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using Newtonsoft.Json;
using System.Linq;
using Prism.Services;
using Domain.Cemento.Response.OrderDetail;

namespace VeldaNix.Cement.ViewModels.Popups
{

    public partial class EditProductPopupPageViewModel : ViewModelBase
    {
        #region Dependencies

        private readonly IAccountService _accountService;
        private IModifyOrderService _modifyOrderService;
        private readonly IOrderService _orderService;
        private IFirebaseDependency _firebaseDependency;

        #endregion

        #region Properties
        private string _quantity;

        public string Quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                if (string.Equals(_quantity, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _quantity, value);
            }
        }
        private DateTime? _dateselected;

        public DateTime? Dateselected
        {
            get
            {
                return this._dateselected;
            }
            set
            {
                // Nullable comparison: two nulls or two equal dates skip the update, so setting
                // the same date again raises no notification by itself.
                if (Dateselected == value)
                    return;
                SetProperty(ref _dateselected, value);
            }
        }

        private OrderDetailModel _product = new OrderDetailModel();
        public OrderDetailModel Product {
            get => _product;
            set
            {
                if (Equals(_product, value))
                    return;
                SetProperty(ref _product, value);
            }
        }


        #endregion

        #region Command
        public ICommand ConfirmCommand => new DelegateCommand(async () => await ConfirmClick());
        /// <summary>
        /// Goes back without touching Quantity, Dateselected or the order.
        /// </summary>
        public ICommand CancelCommand => new DelegateCommand(async ()=> { await NavigationService.GoBackAsync(); } );
        public ICommand OpenCalendarCommand => new DelegateCommand(() => OpenCalendar());

        #endregion
        
        #region Globlas

        CultureInfo _culture = new CultureInfo("es-CO");
        private GetOrderDetailResponseModel _order = new GetOrderDetailResponseModel();
        #endregion

        #region Constructor
        public EditProductPopupPageViewModel(
            INavigationService navigationService, 
            IAccountService accountService, 
            IFirebaseDependency firebaseDependency,
            IOrderService orderService) : base(navigationService)
        {
            _accountService = accountService;
            _orderService = orderService;
            _firebaseDependency = firebaseDependency;
        }
        #endregion

        #region Methods

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if(parameters.TryGetValue<DateTime>("SelectedDate", out DateTime dateX) )
            {
                // Clearing to null first forces two change notifications, so bound controls
                // refresh even when the same day is picked again. The format-and-parse round trip
                // drops the time part, e.g. a value at 14:30 becomes midnight of that day.
                Dateselected = null;
                Dateselected = DateTime.Parse(dateX.ToString("yyyy-MM-dd"));
            }
            
            
            base.OnNavigatedTo(parameters);
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // ModifyService is read before OrderDetail because the OrderDetail branch calls
            // _modifyOrderService to load the current order.
            if (parameters.TryGetValue<IModifyOrderService>("ModifyService", out var modifyOrderSrv))
            {
                this._modifyOrderService = modifyOrderSrv;
            }

            if (parameters.TryGetValue<OrderDetailModel>("OrderDetail", out var orderDetail))
            {
                _order = _modifyOrderService.GetCurrentOrderDetail();
                Product = orderDetail;
                Quantity = Product.Quantity.ToString();
                // DeliveryDate is parsed with the current culture, so a string it cannot read
                // throws FormatException out of Initialize.
                Dateselected = DateTime.Parse(Product.DeliveryDate);
            }

            base.Initialize(parameters);
        }

        /// <summary>
        /// Walks 180 consecutive days starting now in UTC-5 and keeps each one that is not a Sunday
        /// and not a holiday from the service. Over 180 days, 25 or 26 Sundays drop out, so before
        /// holidays the list holds 155 or 154 days. Each entry keeps the time of day of the
        /// starting moment.
        /// </summary>
        private async Task<List<DateTime>> GetDays()
        {
            var holidaysListJson = await _orderService.GetHoliday();
            var holidaysListModel = JsonConvert.DeserializeObject<List<HolidaysModel>>(holidaysListJson);

            var dateNow = new DateTime();
            dateNow = DateTime.UtcNow.AddHours(-5);

            List<DateTime> result = new List<DateTime>();

            for (int i = 0; i < 180; i++)
            {
                if (dateNow.DayOfWeek != DayOfWeek.Sunday)
                {
                    // Only the date parts are compared, so a holiday stored with any time of day
                    // still excludes that day.
                    var isHoliday = holidaysListModel.Where(x => x.Holiday.Date == dateNow.Date).Count() > 0;
                    if (!isHoliday)
                    {
                        result.Add(dateNow);
                    }
                }

                dateNow = dateNow.AddDays(1);
            }

            return result;
        }

        #endregion

        #region Events
        /// <summary>
        /// Runs as async void, so failures from the holiday fetch, the JSON parse or the navigation
        /// go to ExceptionHelper.Handle here. The loading indicator covers both the fetch and the
        /// modal navigation.
        /// </summary>
        public async void OpenCalendar()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var param = new NavigationParameters();

                    List<DateTime> dates = await GetDays();

                    param.Add("Dates", dates);
                    param.Add("MinDate", DateTime.Now);
                    param.Add("ValidateHolidays", true);

                    await NavigationService.NavigateAsync("SelectDatePopupPage", param, useModalNavigation: true);
                }
            }
            catch (Exception exception)
            {
                await ExceptionHelper.Handle(exception, this);
            }
        }
        #endregion
    }
}
