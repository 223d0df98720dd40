/*
 * View model for the list of today's orders, built on ConsultViewModelBase, which appears to drive
 * the listing and filtering. The overrides supply what is specific to this page: orders come from
 * GetTodayOrders, buttons are mapped in "today" mode, and modify, cancel, confirm and the filter
 * popups each open a named page. OnNavigatedTo copies the status, order number and date that come
 * back as parameters into the filter labels before it calls the base, so the base sees the updated
 * values. The constructor reads the selected account, sets placeholder filter text and logs an
 * analytics event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.Buttons;
using VeldaNix.Welronex.ViewModels.Pages.Base;
using LibraryShared.Classes.Dependencies;
using Prism.Commands;
using Prism.Navigation;

namespace VeldaNix.Welronex.ViewModels.Pages
{
    public class OrdersTodayPageViewModel : ConsultViewModelBase
    {
        private IOrderService _orderService;
        private IAccountService  _accountService;
        /// <summary>
        /// Created in the constructor instead of injected, so every instance gets its own provider.
        /// </summary>
        private IShowButtonProvider _buttonProvider; 
        private readonly IFirebaseDependency _firebaseDependency;
        /// <summary>
        /// Set from the parameters on each navigation.
        /// </summary>
        private NavigationMode _navigationMode;
        private OrderModel _selectedOrder;
        private List<OrderDetailModel> _referralList;
        private bool _isFilterVisible;
        private bool _isBtnLocation;

        public NavigationMode NavigationMode
        {
            get { return _navigationMode; }
            set
            {
                if (_navigationMode == value)
                    return;
                _navigationMode = value;
                OnPropertyChanged(nameof(NavigationMode));
            }
        }

        public OrderModel SelectedOrder
        {
            get { return _selectedOrder; }
            set
            {
                if (Equals(_selectedOrder, value))
                    return;
                _selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        /// <summary>
        /// The equality check reads the property, which returns the same field.
        /// </summary>
        public List<OrderDetailModel> ReferralList
        {
            get { return _referralList; }
            set
            {
                if (Equals(ReferralList, value))
                    return;
                _referralList = value;
                OnPropertyChanged(nameof(ReferralList));
            }
        }

        public bool IsFilterVisible
        {
            get { return _isFilterVisible; }
            set
            {
                if (_isFilterVisible == value)
                    return;
                _isFilterVisible = value;
                OnPropertyChanged(nameof(IsFilterVisible));
            }
        }

        public bool IsBtnLocation
        {
            get { return _isBtnLocation; }
            set
            {
                if (_isBtnLocation == value)
                    return;
                _isBtnLocation = value;
                OnPropertyChanged(nameof(IsBtnLocation));
            }
        }

        public OrdersTodayPageViewModel(
            INavigationService navigationService, 
            IFirebaseDependency firebaseDependency,
            IOrderService orderService, 
            IAccountService accountService) : base(navigationService, accountService)
        {
            _accountService = accountService;
            // The account is read once, at construction.
            SelectedAccount = _accountService.GetSelectedAccount();

            _buttonProvider = new ShowButtonProvider();
            _orderService = orderService;
            _firebaseDependency = firebaseDependency;

            // These placeholder texts match the ones Clear restores, so a change to one must be
            // made in both places.
            OrderNumberSelected = "Ingresar número";
            DateSelected = "Seleccionar";
            StatusSelected = "Seleccionar";
            IsFilterVisible = false;
            IsBtnLocation = true;
            IsCardVisible = true;

            // The event is sent each time this view model is built, not on each navigation.
            _firebaseDependency.SendEvent("Consulta pedidos Welronexo", "Consulta pedidos hoy Welronexo");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            NavigationMode = parameters.GetNavigationMode();

            if (parameters.ContainsKey("SelectedStatus"))
            {
               if (parameters.GetValue<Object>("SelectedStatus") != null)
                {
                    // The status is normalized with the en-US TextInfo, so an all-caps value like
                    // "ABC DEF" shows as "Abc Def".
                    TextInfo myTI = new CultureInfo("en-US", false).TextInfo;

                    var status = myTI.ToTitleCase(((string)parameters.GetValue<object>("SelectedStatus")).ToLower());

                    StatusSelected = status;
                }
            }

            // The label is overwritten only by a non-null number, so otherwise the placeholder or
            // the earlier value stays.
            if (parameters.ContainsKey("OrderNumberSelected"))
            {
                if (parameters.GetValue<string>("OrderNumberSelected") != null)
                    OrderNumberSelected = parameters.GetValue<string>("OrderNumberSelected");
            }

            if (parameters.ContainsKey("SelectedDate"))
            {
                // Only a DateTime? that has a value is formatted as dd/MM/yyyy, so a null value
                // leaves the label alone.
                if (parameters.GetValue<DateTime?>("SelectedDate").HasValue)
                {
                    DateTime? selectedDate = parameters.GetValue<DateTime?>("SelectedDate");

                    DateSelected = selectedDate.Value.ToString("dd/MM/yyyy");
                }
            }
            
            // The base runs last so it works with the filter labels set above.
            base.OnNavigatedTo(parameters);
        }

        internal override async Task<List<OrderModel>> GetOrders(OrderFilterModel request)
        {
            return await _orderService.GetTodayOrders(request);
        }

        /// <summary>
        /// "today" tells the provider which set of buttons to map for each order.
        /// </summary>
        internal override List<CustomOrderViewModel> SetButtonsModel(List<OrderModel> orderList)
        {
            return _buttonProvider.MapCustomOrders(orderList, "today");
        }

        /// <summary>
        /// Restores the constructor's placeholders, which marks the filters as unset.
        /// </summary>
        internal override void Clear()
        {
            OrderNumberSelected = "Ingresar número";
            DateSelected = "Seleccionar";
            StatusSelected = "Seleccionar";
        }

        /// <summary>
        /// The alert is awaited, so navigation waits until it is dismissed. TodayOrder is added to
        /// the caller's own parameter object, which changes it.
        /// </summary>
        internal override async Task GoToModify(NavigationParameters parameters)
        {
            await DialogsComponent.Alert("A través de este módulo podrás modificar " +
                                         "el uso del producto, la fecha, la orden de compra y las observaciones de tu pedido. " +
                                         "Si deseas modificar los campos hora, producto o servicio de bomba, " +
                                         "debes hacer el cambio y luego comunicarte con nuestra línea para " +
                                         "finalizar el proceso.", "Aceptar", null);

            parameters.Add("TodayOrder", true);
            await NavigationService.NavigateAsync("EditOrderPage", parameters);
        }

        internal override async Task GoToCancel(NavigationParameters parameters)
        {
            // The third argument requests modal navigation in Prism.
            await NavigationService.NavigateAsync("CancelOrderPage", parameters, true);
        }

        internal override async Task GoToConfirm(NavigationParameters parameters)
        {
            // ConfirmOrderExistPageViewModel reads its order from the "OrderModel" key of these
            // parameters.
            await NavigationService.NavigateAsync("ConfirmOrderExistPage", parameters, true);
        }

        internal override async Task GoToGetOrderNumber()
        {
            // Opened modally with no parameters; when this page shows again, OnNavigatedTo checks
            // for an OrderNumberSelected key.
            await NavigationService.NavigateAsync("InputPopupPage", null, true);
        }

        internal override async Task GoToSelectStatus()
        {
            NavigationParameters parameters = new NavigationParameters();

            // The status list held by the base is passed as the popup's choices; a returned
            // SelectedStatus is handled in OnNavigatedTo.
            parameters.Add("StatusList", OrderStatus);
            var result = await NavigationService.NavigateAsync("SelectStringPopupPage", parameters, true);
        }

        internal override async Task GoToSelectDate()
        {
            // Opened modally with no parameters; a returned SelectedDate is formatted in
            // OnNavigatedTo.
            var result = await NavigationService.NavigateAsync("SelectDatePopupPage", null, true);
        }
    }
}
