/*
 * Wraps one OrderDetailModel for display and turns user actions into events. The Cancel,
 * ViewDelivery and Modify commands raise events carrying the wrapped order, and GoToDispatch
 * raises one carrying this view model, leaving the work to subscribers. Assigning Order notifies
 * bindings of the combo list and the commands, then calls ValidateBtns, which derives IsCancelable
 * and CanModify from tracking counters and IsCanceled. Those flags feed the CanExecute predicates
 * of the cancel and modify commands.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Domain.Response;
using LibraryShared.ViewModels;
using Prism.Commands;
using System.Linq;

namespace LibraryShared.Cement.ViewModels.Domain
{
    public class OrderDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// The handlers return Task, but the commands call them through ?.Invoke without awaiting,
        /// so the Task is discarded. With several subscribers, Invoke returns only the last
        /// handler's Task.
        /// </summary>
        public delegate Task OrderDetailDelegate(OrderDetailModel sender);
        public event OrderDetailDelegate Cancel;
        public event OrderDetailDelegate ViewDelivery;
        public event OrderDetailDelegate Modify;

        public delegate Task OrderDetailViewModelDelegate(OrderDetailViewModel sender);
        public event OrderDetailViewModelDelegate GoToDispatch;

        private string _selectedOrder;
        public string SelectedOrder
        {
            get => _selectedOrder;
            set
            {
                if (string.Equals(_selectedOrder, value))
                    return;

                _selectedOrder = value;
                OnPropertyChanged(nameof(SelectedOrder));
            }
        }

        private bool _isGranel;
        public bool IsGranel
        {
            get => _isGranel;
            set
            {
                if (_isGranel == value)
                    return;

                _isGranel = value;
                OnPropertyChanged(nameof(IsGranel));
            }
        }

        private bool _isCancelable;
        public bool IsCancelable
        {
            get => _isCancelable;
            set
            {
                if (_isCancelable == value)
                    return;

                _isCancelable = value;
                // Announcing CancelCommand makes bindings read its getter again, which builds a
                // new DelegateCommand whose CanExecute sees the updated IsCancelable.
                OnPropertyChanged(nameof(CancelCommand));
                OnPropertyChanged(nameof(IsCancelable));
            }
        }

        private bool _isCanceled;
        public bool IsCanceled
        {
            get => _isCanceled;
            set
            {
                if (_isCanceled == value)
                    return;

                // Changing IsCanceled does not re-run ValidateBtns. Set it before assigning Order,
                // or call ValidateBtns afterwards, for the buttons to reflect it.
                _isCanceled = value;
                OnPropertyChanged(nameof(IsCanceled));
            }
        }

        private bool _canModify;
        public bool CanModify
        {
            get => _canModify;
            set
            {
                if (_canModify == value)
                    return;

                _canModify = value;
                OnPropertyChanged(nameof(ModifyCommand));
                OnPropertyChanged(nameof(CanModify));

            }
        }

        /// <summary>
        /// Recomputed on every read, with no caching; the Order setter announces it so bindings
        /// re-read the list.
        /// </summary>
        public List<OrderDetailModel> OrdersWithCombos { get => GetProductsWithCombos(); }

        /// <summary>
        /// For an order with combo details, this flags each combo as a combo product and returns
        /// the order's own ComboDetails list. Three combos yield those three items, without the
        /// parent order. With null or empty ComboDetails, it returns a one-item list holding the
        /// order itself. Order must be non-null here.
        /// </summary>
        List<OrderDetailModel> GetProductsWithCombos()
        {
            if (Order.ComboDetails?.Count > 0)
            {
                // This writes into the shared model objects, so the IsComboProduct flag stays set
                // on them after this call.
                order.ComboDetails.ForEach(comb => { comb.IsComboProduct = true; });

                return order.ComboDetails;
            }

            return new List<OrderDetailModel> { Order };
        }

        private OrderDetailModel order;
        public OrderDetailModel Order
        {
            get => order;
            set
            {
                // The static object.Equals accepts null on either side and defers to the model's
                // Equals, so an equal order causes no notifications and no revalidation.
                if (Equals(order, value))
                    return;

                order = value;
                OnPropertyChanged(nameof(OrdersWithCombos));
                OnPropertyChanged(nameof(CancelCommand));
                OnPropertyChanged(nameof(ViewDeliveryCommand));
                OnPropertyChanged(nameof(ModifyCommand));
                OnPropertyChanged(nameof(Order));

                // ValidateBtns runs after the notifications and dereferences Order and its
                // StateTraking, so both must be non-null when Order is assigned.
                ValidateBtns();
            }
        }

        public ICommand CancelCommand
        {
            // Each read builds a new command. CanExecute is taken from IsCancelable when the
            // binding asks, which is why flag changes re-announce this property.
            get => new DelegateCommand(() => Cancel?.Invoke(Order), () => IsCancelable);
        }

        public ICommand ViewDeliveryCommand
        {
            get => new DelegateCommand(() => ViewDelivery?.Invoke(Order));
        }

        public ICommand ModifyCommand
        {
            get => new DelegateCommand(() => Modify?.Invoke(Order), () => CanModify);
        }

        public ICommand GoToDispatchCommand
        {
            get => new DelegateCommand(() => GoToDispatch?.Invoke(this));
        }

        /// <summary>
        /// Both flags turn false as soon as the order or any of its combos has a Delivered or
        /// Dispatched count above zero, or the order is marked canceled; otherwise both turn true.
        /// Example: the order has 0 and 0, but one combo has Dispatched 2, so both flags become
        /// false.
        /// </summary>
        public void ValidateBtns()
        {
            // The "?? false" covers a null ComboDetails, so an order without combos is judged on
            // its own counters and IsCanceled only.
            if (Order.StateTraking.Delivered > 0 || Order.StateTraking.Dispatched > 0 || (Order.ComboDetails?.Any(combo => combo.StateTraking.Delivered > 0 || combo.StateTraking.Dispatched > 0) ?? false) || IsCanceled)
            {
                IsCancelable = false;
                CanModify = false;
            }
            else
            {
                IsCancelable = true;
                CanModify = true;
            }
        }
    }
}
