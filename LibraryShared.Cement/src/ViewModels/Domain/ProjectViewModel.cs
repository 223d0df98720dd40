/*
 * Represents one selectable project entry with customer and delivery fields. Each setter raises
 * PropertyChanged only when the value actually changes. SelectProjectCommand raises Select with
 * this instance, so the subscriber decides what choosing it means. ToString returns Address_1, so
 * a list or picker showing the object as text displays that address.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using LibraryShared.ViewModels;
using Prism.Commands;

namespace LibraryShared.Cement.ViewModels.Domain
{
    public class ProjectViewModel : ViewModelBase
    {
        public delegate Task ProjectDelegate(ProjectViewModel sender);
        public event ProjectDelegate Select;

        /// <summary>
        /// Each read builds a new command that calls SelectProject. It has no CanExecute predicate,
        /// so it is always executable.
        /// </summary>
        public ICommand SelectProjectCommand
        {
            get => new DelegateCommand(SelectProject);
        }

        private string _nit;
        public string Nit
        {
            get => _nit;
            set
            {
                // The static string.Equals compares ordinally and case-sensitively and accepts
                // nulls. Changing "abc" to "ABC" notifies, while null to null does not.
                if (string.Equals(_nit, value))
                    return;

                _nit = value;
                OnPropertyChanged(nameof(Nit));
            }
        }

        private string _client;
        public string Client
        {
            get => _client;
            set
            {
                if (string.Equals(_client, value))
                    return;

                _client = value;
                OnPropertyChanged(nameof(Client));
            }
        }

        /// <summary>
        /// Address_1 is also what ToString returns, but assigning it announces only Address_1.
        /// Anything that cached the object's text will not be told.
        /// </summary>
        private string _address_1;
        public string Address_1
        {
            get => _address_1;
            set
            {
                if (string.Equals(_address_1, value))
                    return;

                _address_1 = value;
                OnPropertyChanged(nameof(Address_1));
            }
        }

        private bool _isFavorite;
        public bool IsFavorite
        {
            get => _isFavorite;
            set
            {
                // For the bool fields, equality is exact, so toggling true to false to true
                // notifies twice.
                if (_isFavorite == value)
                    return;

                _isFavorite = value;
                OnPropertyChanged(nameof(IsFavorite));
            }
        }

        private string _nitSF;
        public string NitSF
        {
            get => _nitSF;
            set
            {
                if (string.Equals(_nitSF, value))
                    return;

                _nitSF = value;
                OnPropertyChanged(nameof(NitSF));
            }
        }

        private string _nitSD;
        public string NitSD
        {
            get => _nitSD;
            set
            {
                if (string.Equals(_nitSD, value))
                    return;

                _nitSD = value;
                OnPropertyChanged(nameof(NitSD));
            }
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value))
                    return;

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string _state;
        public string State
        {
            get => _state;
            set
            {
                if (string.Equals(_state, value))
                    return;

                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }
      
        private string _deliveryType;
        public string DeliveryType
        {
            get => _deliveryType;
            set
            {
                if (string.Equals(_deliveryType, value))
                    return;

                _deliveryType = value;
                OnPropertyChanged(nameof(DeliveryType));
            }
        }

        private string _payConditionCode;
        public string PayConditionCode
        {
            get => _payConditionCode;
            set
            {
                if (string.Equals(_payConditionCode, value))
                    return;

                _payConditionCode = value;
                OnPropertyChanged(nameof(PayConditionCode));
            }
        }

        /// <summary>
        /// Ocreq is a nullable char, so null is a valid stored state distinct from any character.
        /// </summary>
        private char? _ocreq;
        public char? Ocreq
        {
            get => _ocreq;
            set
            {
                // object.Equals boxes both nullable chars. Two nulls count as equal, as do two
                // equal characters, while null against a character counts as a change.
                if (Equals(_ocreq, value))
                    return;

                _ocreq = value;
                OnPropertyChanged(nameof(Ocreq));
            }
        }

        private string _cTETypeDescription;
        public string CTETypeDescription
        {
            get => _cTETypeDescription;
            set
            {
                // The string properties from here on follow the same ordinal, case-sensitive,
                // null-safe comparison as Nit.
                if (string.Equals(_cTETypeDescription, value))
                    return;

                _cTETypeDescription = value;
                OnPropertyChanged(nameof(CTETypeDescription));
            }
        }

        private string _parent;
        public string Parent
        {
            get => _parent;
            set
            {
                // Parent uses the same rule, so whitespace or case differences count as a change
                // and notify.
                if (string.Equals(_parent, value))
                    return;

                _parent = value;
                OnPropertyChanged(nameof(Parent));
            }
        }

        /// <summary>
        /// With no Select subscriber, this does nothing. A subscriber's returned Task is discarded,
        /// so its errors and completion are not observed here.
        /// </summary>
        private void SelectProject()
        {
            Select?.Invoke(this);
        }

        public override string ToString()
        {
            // A null Address_1 makes ToString return null, so text displays of the object show
            // nothing.
            return Address_1;
        }
    }
}
