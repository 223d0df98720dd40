/*
 * Holds one product row of the minimum-order popup as bindable properties, each raising
 * PropertyChanged only when its value actually changes. The row does no arithmetic itself: its
 * three commands raise events with the row as sender, and the page view model that subscribes
 * computes the new quantity through its service and writes it back to Quantity.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using LibraryShared.ViewModels;

namespace LibraryOrder.Cement.ViewModels.Pages.MinOrder
{
    public class VehicleGroupingProductResponseViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised by the add and subtract commands; the subscriber decides the step and sets
        /// Quantity.
        /// </summary>
        public event AccountDelegate AddValue;
        public event AccountDelegate SubstractValue;
        /// <summary>
        /// Carries the text the user entered, unparsed; the subscriber interprets it and may leave
        /// the quantity unchanged.
        /// </summary>
        public event ValueDelegate ChangeValue;

        private string productCode;

        public string ProductCode
        {
            get => productCode;
            set
            {
                if (string.Equals(productCode, value, System.StringComparison.Ordinal))
                    return;

                productCode = value;
                OnPropertyChanged();
            }
        }

        private string productName;

        public string ProductName
        {
            get => productName;
            set
            {
                if (string.Equals(productName, value, System.StringComparison.Ordinal))
                    return;

                productName = value;
                OnPropertyChanged();
            }
        }

        private string orderDate;

        public string OrderDate
        {
            get => orderDate;
            set
            {
                if (string.Equals(orderDate, value, System.StringComparison.Ordinal))
                    return;

                orderDate = value;
                OnPropertyChanged();
            }
        }

        private double quantity;

        public double Quantity
        {
            get => quantity;
            set
            {
                // Exact double comparison; writing the same quantity back raises no notification.
                if (quantity == value)
                    return;

                quantity = value;
                OnPropertyChanged();
            }
        }

        private string productType;

        public string ProductType
        {
            get => productType;
            set
            {
                if (string.Equals(productType, value, System.StringComparison.Ordinal))
                    return;

                productType = value;
                OnPropertyChanged();
            }
        }

        private string presentation;

        public string Presentation
        {
            get => presentation;
            set
            {
                if (string.Equals(presentation, value, System.StringComparison.Ordinal))
                    return;

                presentation = value;
                OnPropertyChanged();
            }
        }

        private string description;

        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value, System.StringComparison.Ordinal))
                    return;

                description = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// For bulk products the page uses Weight, not Quantity, to choose the singular or plural
        /// unit.
        /// </summary>
        private double weight;

        public double Weight
        {
            get => weight;
            set
            {
                if (weight == value)
                    return;

                weight = value;
                OnPropertyChanged();
            }
        }

        private double grossWeight;

        public double GrossWeight
        {
            get => grossWeight;
            set
            {
                if (grossWeight == value)
                    return;

                grossWeight = value;
                OnPropertyChanged();
            }
        }

        private double multiple;

        public double Multiple
        {
            get => multiple;
            set
            {
                if (multiple == value)
                    return;

                multiple = value;
                OnPropertyChanged();
            }
        }

        private string productIcon;

        public string ProductIcon
        {
            get => productIcon;
            set
            {
                if (string.Equals(productIcon, value, System.StringComparison.Ordinal))
                    return;

                productIcon = value;
                OnPropertyChanged();
            }
        }

        private string _measureType;

        /// <summary>
        /// Set by the page, including its leading space, for example " Tonelada".
        /// </summary>
        public string MeasureType
        {
            get => _measureType;
            set
            {
                if (string.Equals(_measureType, value, System.StringComparison.Ordinal))
                    return;

                _measureType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new command is created on each read; with no subscriber the null-conditional invoke
        /// does nothing, and the returned Task is discarded, so the handler is not awaited.
        /// </summary>
        public ICommand AddValueCommand => new DelegateCommand(() => { AddValue?.Invoke(this); });

        public ICommand SubstractValueCommand => new DelegateCommand(() => { SubstractValue?.Invoke(this); });

        /// <summary>
        /// The command parameter string is passed through unchanged as newValue.
        /// </summary>
        public ICommand ChangeValueCommand => new DelegateCommand<string>((newValue) => { ChangeValue?.Invoke(this, newValue); });

        /// <summary>
        /// Handlers return Task although the commands never await it; the page's handlers finish
        /// synchronously and return a completed task.
        /// </summary>
        public delegate Task AccountDelegate(VehicleGroupingProductResponseViewModel sender);

        public delegate Task ValueDelegate(VehicleGroupingProductResponseViewModel sender, string newValue);
    }
}
