using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Product entry for selection lists. All fields except Quantity are strings and hold text as
    /// it is shown, so prices and sizes are not parsed here.
    /// </summary>
    public class ProductViewModel : ViewModelBase
    {
        public delegate Task ProductDelegate(ProductViewModel sender);
        public event ProductDelegate Select;

        string _city;
        string _code;
        string _description;
        string _image;
        string _name;
        /// <summary>
        /// Kept as text, so a formatted price keeps its formatting.
        /// </summary>
        string _negotiatedPrice;
        string _pdf;
        /// <summary>
        /// Nullable, so null can stand for a quantity that has not been entered, apart from zero.
        /// </summary>
        decimal? _quantity;
        string _resistence;
        string _settlement;
        string _size;
        string _top;

        public string City
        {
            get => _city;
            set
            {
                if (string.Equals(_city, value)) return;
                _city = value;
                OnPropertyChanged();
            }
        }

        public string Code
        {
            get => _code;
            set
            {
                if (string.Equals(_code, value)) return;
                _code = value;
                OnPropertyChanged();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                if (string.Equals(_description, value)) return;
                _description = value;
                OnPropertyChanged();
            }
        }

        public string Image
        {
            get => _image;
            set
            {
                if (string.Equals(_image, value)) return;
                _image = value;
                OnPropertyChanged();
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value)) return;
                _name = value;
                OnPropertyChanged();
            }
        }

        public string NegotiatedPrice
        {
            get => _negotiatedPrice;
            set
            {
                if (string.Equals(_negotiatedPrice, value)) return;
                _negotiatedPrice = value;
                OnPropertyChanged();
            }
        }

        public string PDF
        {
            get => _pdf;
            set
            {
                if (string.Equals(_pdf, value)) return;
                _pdf = value;
                OnPropertyChanged();
            }
        }

        public decimal? Quantity
        {
            get => _quantity;
            set
            {
                // Nullable.Equals treats two nulls as equal, so clearing an already empty quantity
                // raises no change.
                if (Nullable.Equals(Quantity, value)) return;
                _quantity = value;
                OnPropertyChanged();
            }
        }

        public string Resistence
        {
            get => _resistence;
            set
            {
                if (string.Equals(_resistence, value)) return;
                _resistence = value;
                OnPropertyChanged();
            }
        }

        public string Settlement
        {
            get => _settlement;
            set
            {
                if (string.Equals(_settlement, value)) return;
                _settlement = value;
                OnPropertyChanged();
            }
        }

        public string Size
        {
            get => _size;
            set
            {
                if (string.Equals(_size, value)) return;
                _size = value;
                OnPropertyChanged();
            }
        }

        public string Top
        {
            get => _top;
            set
            {
                if (string.Equals(_top, value)) return;
                _top = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Passes the whole product to the handler so it can read any field. Without a handler the
        /// command does nothing.
        /// </summary>
        public ICommand SelectProductCommand => new DelegateCommand(() => { Select?.Invoke(this); });
    }
}
