/*
 * Wraps one order's header and detail lines, with flags for selection, main order, confirmation
 * and scheduling. Selecting and deleting the order are both handed to the owner: changing
 * OrderSelected calls OrderSelectedAction, and the DeleteOrder command calls DeleteOrderAction
 * with this instance. Both actions are invoked directly, so they must be assigned before those
 * events happen.
 */
using System.Collections.ObjectModel;
using System;
using Prism.Commands;
using Prism.Mvvm;
using LibraryShared.ViewModels;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public class OrderInfoViewModel : ViewModelBase
    {
        public HeaderOrderViewModel Header
        {
            get => _header;
            set
            {
                if (Equals(_header, value))
                {
                    return;
                }
                _header = value;
                OnPropertyChanged(nameof(Header));
            }
        }
        

        public ObservableCollection<OrderDetailViewModel> Details
        {
            get => _details;
            set
            {
                // Reference comparison: replacing the collection raises a change, while changes to
                // its items do not.
                if (Equals(Details, value))
                {
                    return;
                }
                _details = value;
                OnPropertyChanged(nameof(Details));
            }
        }
        
        
        public Boolean OrderSelected
        {
            get => _orderSelected;
            set
            {
                if (_orderSelected == value)
                {
                    return;
                }

                _orderSelected = value;
                // The action runs after the new value is stored but before the property change is
                // raised, so the owner already reads the new OrderSelected. Setting the same value
                // returns early and skips the action.
                OnOrderSelectedChanged();
                OnPropertyChanged(nameof(OrderSelected));
            }
        }

        public Boolean IsMainOrder
        {
            get => _isMainOrder;
            set
            {
                if (_isMainOrder == value)
                {
                    return;
                }
                _isMainOrder = value;
                OnPropertyChanged(nameof(IsMainOrder));
            }
        }


        public Boolean Confirmation
        {
            get => _confirmation;
            set
            {
                if (_confirmation == value)
                {
                    return;
                }
                _confirmation = value;
                OnPropertyChanged(nameof(Confirmation));
            }
        }


        public Action OrderSelectedAction;

        public void OnOrderSelectedChanged()
        {
            OrderSelectedAction.Invoke();
        }

        public Boolean EnableSchedule
        {
            get => _enableSchedule;
            set
            {
                if (_enableSchedule == value)
                {
                    return;
                }
                _enableSchedule = value;
                OnPropertyChanged(nameof(EnableSchedule));
            }
        }

        /// <summary>
        /// A new command is built on each read. Passing this lets a single owner action tell which
        /// order to remove.
        /// </summary>
        public DelegateCommand DeleteOrder => new DelegateCommand(DeleteOrderDelegate);

        public Action<OrderInfoViewModel> DeleteOrderAction;

        private void DeleteOrderDelegate()
        {
            DeleteOrderAction.Invoke(this);
        }

        #region nums
        private HeaderOrderViewModel _header;
        private ObservableCollection<OrderDetailViewModel> _details;
        private bool _orderSelected;
        private bool _isMainOrder;
        private bool _confirmation;
        private bool _enableSchedule;
    # endregion
    }
}
