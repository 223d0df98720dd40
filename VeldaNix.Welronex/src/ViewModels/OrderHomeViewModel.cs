/*
 * Wraps one order for a home-screen entry with a single command that raises Select with the
 * current order; setting a different order re-raises the command and order notifications so
 * bindings refresh.
 */
using Domain.Welronexo.Models.Order.Consult;
using LibraryShared.ViewModels;
using Prism.Commands;
using System.Threading.Tasks;
using System.Windows.Input;

namespace VeldaNix.Welronex.ViewModels
{
    public class OrderHomeViewModel : ViewModelBase
    {
        public delegate Task AccountDelegate(OrderModel sender);

        public event AccountDelegate Select;

        private OrderModel order;
        public OrderModel Order
        {
            get { return order; }
            set
            {
                if (Equals(order, value))
                    return;

                order = value;
                OnPropertyChanged(nameof(SelectButtonCommand));
                OnPropertyChanged(nameof(Order));
            }
        }

        /// <summary>
        /// With no Select subscriber, executing this does nothing.
        /// </summary>
        public ICommand SelectButtonCommand => new DelegateCommand(() => { Select?.Invoke(Order); });
    }
}
