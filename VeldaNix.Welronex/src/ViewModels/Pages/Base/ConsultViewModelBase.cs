/*
 * Base view model for pages that list a project's orders and filter them by order number, date and
 * state. Subclasses fetch orders, attach button flags, reset filters and navigate, while this
 * class links those steps. Orders arrive either ready-made in the "OrderListConsulted" navigation
 * parameter or from GetAllOrders for the selected account. They pass through SetButtonsModel and
 * SetupViewModels and are kept in AllOrders. GetOrderList filters AllOrders into FilteredOrders
 * and copies the result into CustomOrders, which sets IsCardVisible; navigating handlers share
 * IsBusy so repeated taps start one navigation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Services;
using VeldaNix.Welronex.Utils.DataParty;
using VeldaNix.Welronex.Utils.ReferralStatus;
using LibraryShared.Classes.Helpers;
using LibraryShared.Enums;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.CommunityToolkit.UI.Views;
using Common.Welronexo.Enum;

namespace VeldaNix.Welronex.ViewModels.Pages.Base
{
    public abstract class ConsultViewModelBase : ViewModelBase
    {
        private readonly IAccountService _accountService;

        /*******************/
        /* ABSTRACT METHODS*/
        /*******************/
        internal abstract Task<List<OrderModel>> GetOrders(OrderFilterModel request);
        /// <summary>
        /// Called before each refetch and by ClearCommandDelegate. GetFilteredOrders treats
        /// "Ingresar número" and "Seleccionar" as no filter and a null order number or state as
        /// matching no order, so the values left in the filter properties decide which orders show.
        /// </summary>
        internal abstract void Clear();
        internal abstract List<CustomOrderViewModel> SetButtonsModel(List<OrderModel> OrderList);
        internal abstract Task GoToModify(NavigationParameters parameters);
        internal abstract Task GoToCancel(NavigationParameters parameters);
        internal abstract Task GoToConfirm(NavigationParameters parameters);
        internal abstract Task GoToSelectDate();
        internal abstract Task GoToSelectStatus();
        internal abstract Task GoToGetOrderNumber();

        /***********/
        /* FIELDS */
        /**********/
        private AccountModel _selectedAccount;
        private string _orderNumberSelected;
        private string _dateSelected;
        private string _statusSelected;
        private bool _isCardVisible;
        private ICollection<string> _orderStatus;
        /// <summary>
        /// Holds every order from the last load; filters are applied to it without fetching again.
        /// </summary>
        private IList<CustomOrderViewModel> _allOrders;
        private List<CustomOrderViewModel> _filteredOrders;
        /// <summary>
        /// The filtered copy exposed to the view.
        /// </summary>
        private ObservableCollection<CustomOrderViewModel> _customOrders;


        /******************/
        /* BINDING FIELDS */
        /******************/
        public AccountModel SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                if (Equals(_selectedAccount, value))
                    return;

                _selectedAccount = value;
                OnPropertyChanged(nameof(SelectedAccount));
            }
        }

        public string OrderNumberSelected
        {
            get => _orderNumberSelected;
            set
            {
                if (string.Equals(_orderNumberSelected, value, StringComparison.Ordinal))
                    return;

                _orderNumberSelected = value;
                OnPropertyChanged(nameof(OrderNumberSelected));
            }
        }

        public string DateSelected
        {
            get => _dateSelected;
            set
            {
                if (string.Equals(_dateSelected, value, StringComparison.Ordinal))
                    return;

                _dateSelected = value;
                // ClearCommand returns a new DelegateCommand on each read, so raising its change
                // makes bindings pick up a fresh instance whenever filters or lists change.
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(DateSelected));
            }
        }

        public string StatusSelected
        {
            get => _statusSelected;
            set
            {
                if (string.Equals(_statusSelected, value, StringComparison.Ordinal))
                    return;

                _statusSelected = value;
                OnPropertyChanged(nameof(StatusSelected));
            }
        }

        public bool IsCardVisible
        {
            get => _isCardVisible;
            set
            {
                if (_isCardVisible == value)
                    return;

                _isCardVisible = value;
                OnPropertyChanged(nameof(IsCardVisible));
            }
        }

        public ICollection<string> OrderStatus
        {
            get => _orderStatus;
            set
            {
                if (Equals(OrderStatus, value))
                    return;

                _orderStatus = value;
                OnPropertyChanged(nameof(OrderStatus));
            }
        }

        public IList<CustomOrderViewModel> AllOrders
        {
            get => _allOrders;
            set
            {
                if (Equals(AllOrders, value))
                    return;

                _allOrders = value;
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllOrders));
            }
        }

        public List<CustomOrderViewModel> FilteredOrders
        {
            get => _filteredOrders;
            set
            {
                if (Equals(FilteredOrders, value))
                    return;

                _filteredOrders = value;
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(FilteredOrders));
            }
        }

        public ObservableCollection<CustomOrderViewModel> CustomOrders
        {
            get => _customOrders;
            set
            {
                if (Equals(CustomOrders, value))
                    return;

                _customOrders = value;
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(CustomOrders));
            }
        }

        /**********/
        /* BUTTONS */
        /*********/
        public ICommand SelectAccountCommand => new DelegateCommand(SelectAccount);
        public ICommand SelectOrderNumberCommand => new DelegateCommand(RedirectToOrderNumber);
        public ICommand SelectDateCommand => new DelegateCommand(RedirectToDate);
        public ICommand SelectStatusCommand => new DelegateCommand(RedirectToStatus);
        public ICommand SearchCommand => new DelegateCommand<Expander>(SearchCommandDelegate);
        public ICommand ClearCommand => new DelegateCommand<Expander>(ClearCommandDelegate);

        /***************/
        /* CONSTRUCTOR */
        /***************/
        public ConsultViewModelBase(INavigationService navigationService, IAccountService accountService) : base(navigationService)
        {
            _accountService = accountService;
            // The account is read from the account service once, at construction; later changes
            // arrive through the "SelectedAccount" navigation parameter.
            SelectedAccount = _accountService.GetSelectedAccount();
        }

        /*************/
        /*  PRISM    */
        /*************/
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A supplied list is shown without fetching; otherwise "Reload" resets the filters and
            // fetches. The "SelectedAccount" check runs separately afterwards, so when that key is
            // present the account is stored in the service and orders are fetched again, replacing
            // any list supplied in the same navigation.
            if (parameters.TryGetValue<List<OrderModel>>("OrderListConsulted", out var allorders))
            {
                var viewModelList = SetupViewModels(SetButtonsModel(allorders));
                // Copying into a new list gives AllOrders a fresh reference, so the setter's
                // reference comparison never skips the change notification.
                AllOrders = new List<CustomOrderViewModel>(viewModelList);
                GetStatusList(AllOrders);
                GetOrderList();
            }
            else if (parameters.ContainsKey("Reload"))
            {
                Clear();
                await GetAllOrders();
            }

            if (parameters.ContainsKey("SelectedAccount"))
            {
                SelectedAccount = parameters.GetValue<AccountModel>("SelectedAccount");
                _accountService.SetSelectedAccount(SelectedAccount);
                Clear();
                await GetAllOrders();
            }
        }

        /********************/
        /*  RESOURCE EVENTS */
        /*******************/

        private async void SelectAccount()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    var allAccounts = await _accountService.GetAccounts();
                    // First() throws on an empty account list, so with no accounts the exception
                    // goes to ExceptionHelper and the popup does not open.
                    var test = allAccounts.First().ToString();

                    var parameters = new NavigationParameters { { "AccountList", allAccounts } };

                    // The loading indicator stays up until this navigation call returns, because
                    // the using block disposes it only then.
                    var result = await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true);
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private async void RedirectToOrderNumber()
        {
            // IsBusy blocks a second tap while the subclass navigation runs; it is cleared only
            // after GoToGetOrderNumber completes.
            if (IsBusy) return;

            IsBusy = true;
            await GoToGetOrderNumber();
            IsBusy = false;
        }

        private async void RedirectToDate()
        {
            if (IsBusy) return;

            IsBusy = true;
            await GoToSelectDate();
            IsBusy = false;
        }

        private async void RedirectToStatus()
        {
            if (IsBusy) return;

            IsBusy = true;
            await GoToSelectStatus();
            IsBusy = false;
        }

        private async void SearchCommandDelegate(Expander sender)
        {
            // Unlike clearing, searching does not check IsBusy; it toggles the filter panel and
            // then filters again.
            sender.IsExpanded = !sender.IsExpanded;

            await SearchList();
        }

        private void ClearCommandDelegate(Expander sender)
        {
            if (IsBusy) return;

            IsBusy = true;
            sender.IsExpanded = !sender.IsExpanded;
            // Filters are reset and applied again to the orders already loaded; nothing is
            // fetched.
            Clear();
            GetOrderList();
            IsBusy = false;
        }

        /*****************/
        /* LOGIC METHODS */
        /*****************/
        private async Task SearchList()
        {
            // Filtering needs an account; without one the user is asked to pick a project and the
            // list stays as it is.
            if (SelectedAccount == null)
            {
                await DialogsComponent.Alert("Debes seleccionar un proyecto antes", "Aceptar");
                return;
            }

            GetOrderList();
        }

        private async Task GetAllOrders()
        {
            try
            {
                // Task.Yield lets the caller's synchronous part return before the loading
                // indicator and the fetch begin.
                await Task.Yield();
                using (LoadingComponent.Show())
                {
                    // Status choices are emptied first, so the previous states are not offered
                    // during loading or after a failure.
                    OrderStatus = new System.Collections.ObjectModel.Collection<string>();
                    // The request carries the account's ChildCode and ClientCode and the current
                    // local time in sortable "s" format. A null SelectedAccount throws here, and
                    // the catch handles it.
                    var request = new OrderFilterModel()
                    {
                        JobCode = SelectedAccount.ChildCode,
                        Date = DateTime.Now.ToString("s"),
                        ClientCode = SelectedAccount.ClientCode,
                        FinalRegister = 50
                    };
                    AllOrders = SetupViewModels(SetButtonsModel(await GetOrders(request)));
                    GetStatusList(AllOrders);
                }
            }
            catch (Exception ex)
            {
                // On failure the card is hidden, and AllOrders keeps its earlier value.
                IsCardVisible = false;
                await ExceptionHelper.Handle(ex, this);
            }
            // GetOrderList runs after both success and failure, so after a failure it filters
            // whatever AllOrders held before, which can make the card visible again.
            GetOrderList();
        }

        private void GetStatusList(ICollection<CustomOrderViewModel> orders)
        {
            ICollection<string> properties = new List<string>();
            foreach (var order in orders)
            {
                var myTI = new CultureInfo("en-US", false).TextInfo;
                // States are title-cased in en-US and deduplicated in first-seen order, so "POR
                // CONFIRMAR" and "por confirmar" both become "Por Confirmar". GetFilteredOrders
                // compares upper-cased text, so a chosen title-cased value still matches the raw
                // state.
                var order_status = myTI.ToTitleCase(order.OrderModel.Header.State.ToLower());
                if (!properties.Contains(order_status))
                {
                    properties.Add(order_status);
                }
            }
            OrderStatus = properties;
        }

        private void GetOrderList()
        {
           GetFilteredOrders();
            
            // FilteredOrders is null only when AllOrders is null; in that case CustomOrders and
            // IsCardVisible keep their previous values.
            if (FilteredOrders != null)
            {
                CustomOrders = new ObservableCollection<CustomOrderViewModel>(FilteredOrders);
                IsCardVisible = CustomOrders.Any();
            }
        }

        private void GetFilteredOrders()
        {
            // DateSelected is parsed with the current culture. Text that does not parse leaves
            // DateFilter at DateTime.MinValue, so the date filter then matches only headers dated
            // MinValue.
            DateTime.TryParse(DateSelected, out var DateFilter);

            // All three filters must pass. Order numbers match after trimming both sides, with
            // case kept; states match ignoring case; dates match on the calendar day. A null order
            // number or state filter matches no order.
            FilteredOrders = AllOrders?.Where(order =>
                (OrderNumberSelected == "Ingresar número" || order.OrderModel.Header.OrderNumber.Trim() == OrderNumberSelected?.Trim()) &&
                (DateSelected == "Seleccionar" || order.OrderModel.Header.Date.Date == DateFilter) &&
                (StatusSelected == "Seleccionar" || order.OrderModel.Header.State.ToUpper() == StatusSelected?.ToUpper())).ToList();
        }
        
        private List<CustomOrderViewModel> SetupViewModels(List<CustomOrderViewModel> filteredAccounts)
        {
            var viewModelList = filteredAccounts;
            // Each view model's events are routed to this page's handlers; the list passed in is
            // changed in place and returned.
            viewModelList.ForEach(account =>
            {
                account.SelectModify += OrderSelectedModify;
                account.SelectConfirm += OrderSelectedConfirm;
                account.SelectCancel += OrderSelectedCancel;
                account.SelectClaim += OrderSelectedClaim;
            });
            // A single result opens already expanded.
            if (viewModelList.Count == 1)
            {
                viewModelList[0].IsExpanded = true;
            }

            return viewModelList;
        }

        private async Task OrderSelectedModify(OrderModel sender)
        {
            if (IsBusy) return;
            IsBusy = true;
            // Modify receives the order and the current account, while confirm and cancel receive
            // only the order, under the "OrderModel" key.
            var parameters = new NavigationParameters { { "Order", sender }, { "SelectedAccount", SelectedAccount } };

            await GoToModify(parameters);
            IsBusy = false;

            // Tracking is sent after the modify navigation returns and IsBusy has been cleared.
            DataPartyHelper.TrackingDataParty(MasterPageEnum.PublicMasterDetail, "FutureOrdersPage/ORDER_MODIFY",
            "MODIFICAR PEDIDO", DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
        }

        private async Task OrderSelectedConfirm(OrderModel order)
        {

            if (IsBusy) return;
            IsBusy = true;
            var parameters = new NavigationParameters { { "OrderModel", order } };

            await GoToConfirm(parameters);
            IsBusy = false;
            DataPartyHelper.TrackingDataParty(MasterPageEnum.PublicMasterDetail, "FutureOrdersPage/ORDER_CONFIRM",
            "CONFIRMACION PEDIDO", DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
        }

        private async Task OrderSelectedCancel(OrderModel order)
        {
            if (IsBusy) return;
            IsBusy = true;
            var parameters = new NavigationParameters { { "OrderModel", order } };
            await GoToCancel(parameters);
            IsBusy = false;

            DataPartyHelper.TrackingDataParty(MasterPageEnum.PublicMasterDetail, "FutureOrdersPage/ORDER_CANCEL",
            "CANCELAR PEDIDO", DataPartyAccountUtil.GetDataPartyAccountModel(SelectedAccount));
        }

        private Task OrderSelectedClaim(object sender)
        {
            // Claim only writes the order to the console; it never navigates.
            Console.WriteLine(sender);
            return Task.CompletedTask;
        }
    }
}
