/*
 * Shows a list of pending orders to attach to a main order, lets the user tick them one by one or
 * all at once, and returns the ticked ones to the previous page. Initialize reads the navigation
 * parameters and hands each order a callback into this view model. AllOrdersChecked and that
 * per-order callback keep the select-all box and the individual ticks in step. Two flags stop
 * either side from re-triggering the other.
 */
using Domain.Cemento.Models;
using Domain.Response;
using LibraryShared.Cement.ViewModels.Pages.Scheduling;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LibraryShared.Cement.ViewModels.Popups.Scheduling
{
    public class AddOrdersPopupPageViewModel : ViewModelBase
    {
        private bool allOrdersChecked;
        /// <summary>
        /// Starts true so a change of AllOrdersChecked pushes its value to every order.
        /// ChangeAllOrdersButton clears it briefly so its own reset of the box does not untick
        /// everything.
        /// </summary>
        private bool changedOrderManual = true;
        private HeaderOrderDetailModel mainOrder;
        private ProductListModel products;
        private ObservableCollection<OrderInfoViewModel> allOrdersToAdd;
        /// <summary>
        /// False while OnAllOrdersCheckedChanged writes to the orders, so per-order callbacks fired
        /// by that loop are ignored. It also starts false, so ChangeAllOrdersButton does nothing
        /// until a first bulk toggle has finished.
        /// </summary>
        private bool changedManual;

        public bool AllOrdersChecked
        {
            get => allOrdersChecked;
            set
            {
                if (allOrdersChecked == value) return;
                allOrdersChecked = value;
                OnAllOrdersCheckedChanged();
                RaisePropertyChanged();
            }
        }

        public bool ChangedOrderManual
        {
            get => changedOrderManual;
            private set
            {
                if (changedOrderManual == value) return;
                changedOrderManual = value;
                RaisePropertyChanged();
            }
        }

        public HeaderOrderDetailModel MainOrder
        {
            get => mainOrder;
            private set
            {
                if (Equals(mainOrder, value)) return;
                mainOrder = value;
                RaisePropertyChanged();
            }
        }

        public ProductListModel Products
        {
            get => products;
            private set
            {
                if (Equals(products, value)) return;
                products = value;
                RaisePropertyChanged();
            }
        }

        public ObservableCollection<OrderInfoViewModel> AllOrdersToAdd
        {
            get => allOrdersToAdd;
            private set
            {
                if (Equals(allOrdersToAdd, value)) return;
                allOrdersToAdd = value;
                // ConfirmAttachCommand returns a new command on each read, so this notification
                // makes bindings fetch a fresh one for the new list.
                RaisePropertyChanged(nameof(ConfirmAttachCommand));
                RaisePropertyChanged();
            }
        }

        public bool ChangedManual
        {
            get => changedManual;
            private set
            {
                if (changedManual == value) return;
                changedManual = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand ConfirmAttachCommand => new DelegateCommand(ConfirmAttachDelegate);

        public AddOrdersPopupPageViewModel(
            INavigationService navigationService) : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            parameters.TryGetValue<HeaderOrderDetailModel>("OrderToSchedule", out var mainOrder);

            MainOrder = mainOrder;

            // The list must be supplied: if the key is missing the variable stays null and the
            // ObservableCollection constructor throws.
            parameters.TryGetValue<List<OrderInfoViewModel>>("OrdersToAdd", out var pendingOrdersToSchedule);

            AllOrdersToAdd = new ObservableCollection<OrderInfoViewModel>(pendingOrdersToSchedule);

            foreach (var order in AllOrdersToAdd)
            {
                // Lets each order report a change of its own tick back to this view model.
                order.OrderSelectedAction = ChangeAllOrdersButton;
            }
        }

        private void ChangeAllOrdersButton()
        {
            // Example: with all orders ticked, unticking one runs this method. The box is set to
            // false while ChangedOrderManual is off, so OnAllOrdersCheckedChanged returns early
            // and the other orders stay ticked.
            if (!ChangedManual) return; 
            ChangedOrderManual = false;
            AllOrdersChecked = false;
            ChangedOrderManual = true;
        }

        public void OnAllOrdersCheckedChanged()
        {
            if (!ChangedOrderManual) return;
            ChangedManual = false;
            foreach (var order in AllOrdersToAdd)
            {
                order.OrderSelected = AllOrdersChecked;
            }
            ChangedManual = true;
        }

        private void ConfirmAttachDelegate()
        {               
            // Only ticked orders are sent back, under the key OrdersAdded; an empty list is still
            // sent when none are ticked.
            var orders = AllOrdersToAdd.Where(order => order.OrderSelected).ToList();
            var parameters = new NavigationParameters()
            {
                { "OrdersAdded", orders },
            };

             NavigationService.GoBackAsync(parameters);         
        }
    }
}
