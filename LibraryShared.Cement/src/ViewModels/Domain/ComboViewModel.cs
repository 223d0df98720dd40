/*
 * Holds one combo component's values as a bindable view model. Each setter stores the new value
 * and raises PropertyChanged through ViewModelBase's OnPropertyChanged, but returns early when the
 * value is unchanged, so bindings are not refreshed needlessly.
 */
using LibraryShared.ViewModels;

namespace LibraryShared.Cement.ViewModels.Domain
{
    public class ComboViewModel: ViewModelBase
    {
        private long _code;
        private long _presentationCod;
        private string _name;
        private double _grossWeight;
        /// <summary>
        /// CompNumber and Quantity are doubles, while Code and PresentationCod are longs.
        /// </summary>
        private double _compNumber;
        private double _quantity;
        public long Code
        {
            get => _code;
            set
            {
                // Skipping equal values means assigning the same code twice raises only one
                // notification.
                if (_code == value)
                    return;

                _code = value;
                OnPropertyChanged(nameof(Code));
            }
        }

        public long PresentationCod
        {
            get => _presentationCod;
            set
            {
                if (_presentationCod == value)
                    return;

                _presentationCod = value;
                OnPropertyChanged(nameof(PresentationCod));
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                    return;

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public double GrossWeight
        {
            get => _grossWeight;
            set
            {
                // The double comparison is exact, so a value that differs only by rounding still
                // triggers a notification. NaN never equals itself, so assigning NaN repeatedly
                // notifies each time.
                if (_grossWeight == value)
                    return;

                _grossWeight = value;
                OnPropertyChanged(nameof(GrossWeight));
            }
        }

        public double CompNumber
        {
            get => _compNumber;
            set
            {
                if (_compNumber == value)
                    return;

                _compNumber = value;
                OnPropertyChanged(nameof(CompNumber));
            }
        }

        public double Quantity
        {
            get => _quantity;
            set
            {
                // Same exact-equality rule as GrossWeight: 2.0 then 2.0 notifies once, and 2.0
                // then 2.0000001 notifies twice.
                if (_quantity == value)
                    return;

                _quantity = value;
                OnPropertyChanged(nameof(Quantity));
            }
        }
    }
}
