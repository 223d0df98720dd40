/*
 * Wraps one order for a list row and exposes four commands, each of which raises its matching
 * event with the current order. It also holds flags that toggle three buttons and an expanded
 * state. Subscribers do the actual modify, confirm, cancel and claim work, and this class only
 * forwards the order. Replacing the order re-announces the commands and the order so bindings
 * refresh.
 */
using Domain.Welronexo.Models.Order.Consult;
using LibraryShared.ViewModels;
using Prism.Commands;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace VeldaNix.Welronex.ViewModels
{
    public class CustomOrderViewModel : ViewModelBase
    {
        /// <summary>
        /// Handlers return a Task, but the commands below discard it, so a command returns as soon
        /// as the handlers start.
        /// </summary>
        public delegate Task AccountDelegate(OrderModel sender);

        public event AccountDelegate SelectModify;
        public event AccountDelegate SelectConfirm;
        public event AccountDelegate SelectCancel;
        public event AccountDelegate SelectClaim;

        private OrderModel order;
        public OrderModel OrderModel
        {
            get { return order; }
            set
            {
                // Skips notifications when the new order equals the current one per object.Equals;
                // null to null also counts as equal.
                if (Equals(order, value))
                    return;

                order = value;
                // Each command getter builds a new DelegateCommand, so these notifications make
                // bound controls fetch fresh instances.
                OnPropertyChanged(nameof(SelectModifyButtonCommand));
                OnPropertyChanged(nameof(SelectConfirmButtonCommand));
                OnPropertyChanged(nameof(SelectCancelButtonCommand));
                OnPropertyChanged(nameof(SelectClaimButtonCommand));
                OnPropertyChanged(nameof(OrderModel));
            }
        }        

        private bool showConfirmButton;
        public bool ShowConfirmButton
        {
            get { return showConfirmButton; }
            set
            {
                if (showConfirmButton == value)
                    return;

                showConfirmButton = value;
                OnPropertyChanged(nameof(ShowConfirmButton));
            }
        }

        private bool showCancelButton;
        public bool ShowCancelButton
        {
            get { return showCancelButton; }
            set
            {
                if (showCancelButton == value)
                    return;

                showCancelButton = value;
                OnPropertyChanged(nameof(ShowCancelButton));
            }
        }
        
        private bool showComplainButton;
        public bool ShowComplainButton
        {
            get { return showComplainButton; }
            set
            {
                if (showComplainButton == value)
                    return;

                showComplainButton = value;
                OnPropertyChanged(nameof(ShowComplainButton));
            }
        }

        private bool isExpanded = false;
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value)
                    return;

                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// The lambda reads OrderModel when executed, not when the command is built, and with no
        /// subscriber the ?. makes a tap do nothing.
        /// </summary>
        public ICommand SelectModifyButtonCommand => new DelegateCommand(() => { SelectModify?.Invoke(OrderModel); });
        public ICommand SelectConfirmButtonCommand => new DelegateCommand(() => { SelectConfirm?.Invoke(OrderModel); });
        public ICommand SelectCancelButtonCommand => new DelegateCommand(() => { SelectCancel?.Invoke(OrderModel); });
        public ICommand SelectClaimButtonCommand => new DelegateCommand(() => { SelectClaim?.Invoke(OrderModel); });
    }
}
