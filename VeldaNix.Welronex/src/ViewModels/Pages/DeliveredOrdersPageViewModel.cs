/*
 * Supplies the delivered-orders behaviour to a shared consult base class. It fetches rows through
 * the order service's delivered query, maps them to action buttons under the "delivered" key, and
 * routes to the edit, cancel and confirm pages. Filter choices are made in popups opened by the
 * GoTo methods. Each popup hands its value back as a navigation parameter, which OnNavigatedTo
 * formats into filter text before the base runs. Clear resets the texts to the placeholders the
 * constructor sets. Construction also reads the selected account and sends one analytics event.
 */
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.Buttons;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace VeldaNix.Welronex.ViewModels.Pages
{
    /// <summary>
    /// Delivered-orders list; the base class drives filtering and loading, this class supplies the
    /// service call, button mapping and target pages.
    /// </summary>
    public class DeliveredOrdersPageViewModel : VeldaNix.Welronex.ViewModels.Pages.Base.ConsultViewModelBase
    {
        private IOrderService _orderService;
        private IAccountService _accountService;
        private IShowButtonProvider _buttonProvider;
        private IFirebaseDependency _firebaseDependency;

        private bool _isBusy;       

        #region Attributes

        private NavigationMode navigationMode;
        /// <summary>
        /// The setters in this region raise PropertyChanged only when the stored value changes, so
        /// assigning the same value again does not refresh bound views.
        /// </summary>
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

        private List<OrderDetailModel> referralList;
        public List<OrderDetailModel> ReferralList
        {
            get { return referralList; }
            set
            {
                // List does not override Equals, so this compares references. Assigning a new list
                // with identical contents still notifies, while changing items in the current list
                // does not.
                if (Equals(referralList, value))
                    return;

                referralList = value;
                OnPropertyChanged(nameof(ReferralList));
            }
        }

        private OrderModel selectedOrder;
        public OrderModel SelectedOrder
        {
            get { return selectedOrder; }
            set
            {
                if (Equals(selectedOrder, value))
                    return;

                selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        private bool _isFilterVisible;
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

        private bool _isBtnLocation;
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

        #endregion

        public DeliveredOrdersPageViewModel(INavigationService navigationService,
            IFirebaseDependency firebaseDependency,
            IOrderService orderService,
            IAccountService accountService) : base(navigationService, accountService)
        {
            _orderService = orderService;
            _accountService = accountService;

            // Read at construction so the base has a project before the first load.
            SelectedAccount = _accountService.GetSelectedAccount();

            _buttonProvider = new ShowButtonProvider();

            _firebaseDependency = firebaseDependency;

            // These placeholder texts double as the filter's "not set" state; Clear restores
            // exactly the same values.
            OrderNumberSelected = "Ingresar número";
            DateSelected = "Seleccionar";
            StatusSelected = "Seleccionar";
            IsFilterVisible = true;
            IsBtnLocation = false;
            IsCardVisible = true;
            
            // Sent from the constructor, so it fires once per view model instance, not on each
            // navigation back to the page.
            _firebaseDependency.SendEvent("Consulta pedidos Welronexo", "Consulta pedidos entregados Welronexo");
        }

        #region Override Methods

        #region Lifecycle
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            NavigationMode = parameters.GetNavigationMode();

            // Filter values come back from the popups as navigation parameters; a null value
            // leaves the current filter text unchanged.
            if (parameters.ContainsKey("SelectedStatus"))
            {
                // The value is read as object and cast to string, so a non-string value would
                // throw InvalidCastException here.
                if (parameters.GetValue<object>("SelectedStatus") != null)
                {
                    // Status arrives upper case and is shown title-cased with invariant-style
                    // en-US rules, for example "ENTREGADO" becomes "Entregado".
                    TextInfo myTI = new CultureInfo("en-US", false).TextInfo;
                    // Lower-casing comes first because ToTitleCase leaves words that are entirely
                    // upper case unchanged. Without it, "ENTREGADO" would stay as is.
                    string result = myTI.ToTitleCase(((string)(parameters.GetValue<object>("SelectedStatus"))).ToLower());
                    StatusSelected = result;
                }
            }

            if (parameters.ContainsKey("OrderNumberSelected"))
            {
                // The string is read twice; the first read only checks that a non-null value came
                // back.
                if (parameters.GetValue<string>("OrderNumberSelected") != null)
                    OrderNumberSelected = parameters.GetValue<string>("OrderNumberSelected");
            }

            if (parameters.ContainsKey("SelectedDate"))
            {
                // GetValue yields null both for a stored null and for a value that cannot be read
                // as DateTime?, so date.Value below is only reached with a real date.
                if (parameters.GetValue<DateTime?>("SelectedDate") != null)
                {
                    DateTime? date = parameters.GetValue<DateTime?>("SelectedDate");
                    // Shown as day/month/year, for example 5 March 2024 becomes "05/03/2024".
                    DateSelected = date.Value.ToString("dd/MM/yyyy");
                }
            }

            // Base runs after the filter texts are updated so any reload sees the new values.
            base.OnNavigatedTo(parameters);
        }
        #endregion

        #region Events

        internal override async Task<List<OrderModel>> GetOrders(OrderFilterModel request)
        {
            // The service result is returned unchanged; any filtering by the request happens
            // inside the service.
            return await _orderService.GetDeliveredOrders(request);
        }

        /// <summary>
        /// The "delivered" key selects which action buttons the provider enables for these rows.
        /// </summary>
        internal override List<CustomOrderViewModel> SetButtonsModel(List<OrderModel> orderList) => _buttonProvider.MapCustomOrders(orderList, "delivered");

        /// <summary>
        /// Resets exactly to the constructor's placeholder texts, so the filter's "not set" state
        /// compares equal to a fresh page.
        /// </summary>
        internal override void Clear()
        {
            OrderNumberSelected = "Ingresar número";
            DateSelected = "Seleccionar";
            StatusSelected = "Seleccionar";
        }

        internal override async Task GoToModify(NavigationParameters parameters)
        {
            // No modal flag here, so the edit page is pushed onto the stack, unlike the cancel and
            // confirm pages.
            await NavigationService.NavigateAsync("EditOrderPage", parameters);
        }

        internal override async Task GoToCancel(NavigationParameters parameters)
        {
            // The third argument asks Prism for modal navigation, so the cancel page opens over
            // this list.
            await NavigationService.NavigateAsync("CancelOrderPage", parameters, true);
        }

        internal override async Task GoToConfirm(NavigationParameters parameters)
        {
            await NavigationService.NavigateAsync("ConfirmOrderExistPage", parameters, true);
        }

        internal override async Task GoToSelectDate()
        {
            // MaxDate caps the picker at the moment the popup opens. DisableDates is passed as
            // false to the popup.
            var parameters = new NavigationParameters
            {
                { "MaxDate",  DateTime.Now},
                { "DisableDates", false }
            };

            // The chosen date reaches this page through the SelectedDate parameter in
            // OnNavigatedTo, not through the returned result.
            var result = await NavigationService.NavigateAsync("SelectDatePopupPage", parameters, true);
        }

        internal override async Task GoToSelectStatus()
        {
            // The status list comes from the base class's OrderStatus. The popup sends its choice
            // back as SelectedStatus, which OnNavigatedTo title-cases.
            var parameters = new NavigationParameters
            {
                { "StatusList",  OrderStatus }
            };

            var result = await NavigationService.NavigateAsync("SelectStringPopupPage", parameters, true);
        }

        internal override async Task GoToGetOrderNumber()
        {
            // Opened without parameters; the entered number returns as OrderNumberSelected on the
            // next OnNavigatedTo.
            await NavigationService.NavigateAsync("InputPopupPage", null, true);
        }
        #endregion

        #endregion            
    }
}
