/*
 * Holds one order line for scheduling: its product, presentation, price values and combo data,
 * plus an editable quantity to schedule. The add and subtract commands step that quantity by the
 * presentation's multiple. The unfocus command normalizes a typed quantity. All three end in
 * SetQuantityValue, which derives the weight and pending quantity and reports the change to the
 * owner through LoadComboWeight and LoadTotalWeight. _currentQtyToSchedule is the shared state: it
 * remembers the last quantity that went through SetQuantityValue, so both the reported deltas and
 * the "already validated" check are measured against it. Presentation must be set before any
 * command runs, and GetMaxQtityAccordingWeight before adding or unfocusing, because both are read
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Domain.Cemento.Models;
using Domain.Response;
using Prism.Commands;
using Prism.Mvvm;
using Xamarin.Forms;
using LibraryShared.Cement.Classes.Helpers;
using LibraryShared.ViewModels;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public class OrderDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Takes a unit gross weight and returns a limit; AddValueDelegate refuses a step larger
        /// than the returned number, and UnfocusDelegate passes it to the multiple validator.
        /// </summary>
        public delegate double ValidateTotalWeight(double weight);

        public String NumPosition
        {
            get => _numPosition;
            set
            {
                if (string.Equals(_numPosition, value, StringComparison.Ordinal))
                {
                    return;
                }
                _numPosition = value;
                OnPropertyChanged(nameof(NumPosition));
            }
        }
        

        public List<int> GroupNumPosition
        {
            get => _groupNumPosition;
            set
            {
                // List<int> does not override Equals, so this is a reference check: a new list
                // with the same items still raises a change, while editing the current list in
                // place raises none.
                if (Equals(GroupNumPosition, value))
                {
                    return;
                }
                _groupNumPosition = value;
                OnPropertyChanged(nameof(GroupNumPosition));
            }
        }
        

        public PresentationModel Presentation
        {
            get => _presentation;
            set
            {
                if (Equals(_presentation, value))
                {
                    return;
                }
                _presentation = value;
                // AddValueCommand and SubstractValueCommand build a new DelegateCommand on every
                // read, so raising their names makes bound controls fetch fresh commands once the
                // presentation they step by has changed.
                OnPropertyChanged(nameof(AddValueCommand));
                OnPropertyChanged(nameof(SubstractValueCommand));
                OnPropertyChanged(nameof(Presentation));
            }
        }
        
        public String ProductCode
        {
            get => _productCode;
            set
            {
                if (string.Equals(_productCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _productCode = value;
                OnPropertyChanged(nameof(ProductCode));
            }
        }
        
        public String ProductDesc
        {
            get => _productDesc;
            set
            {
                if (string.Equals(_productDesc, value, StringComparison.Ordinal))
                {
                    return;
                }
                _productDesc = value;
                OnPropertyChanged(nameof(ProductDesc));
            }
        }
        

        public String DeliveryDate
        {
            get => _deliveryDate;
            set
            {
                if (string.Equals(_deliveryDate, value, StringComparison.Ordinal))
                {
                    return;
                }
                _deliveryDate = value;
                OnPropertyChanged(nameof(DeliveryDate));
            }
        }
        

        public Double Quantity
        {
            get => _quantity;
            set
            {
                // Exact double comparison: 2.0 and 2.0000001 count as different and raise a
                // change.
                if (_quantity == value)
                {
                    return;
                }
                _quantity = value;
                OnPropertyChanged(nameof(Quantity));
            }
        }
        

        public String PlantCode
        {
            get => _plantCode;
            set
            {
                if (string.Equals(_plantCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                _plantCode = value;
                OnPropertyChanged(nameof(PlantCode));
            }
        }
        

        public String UomSales
        {
            get => _uomSales;
            set
            {
                if (string.Equals(_uomSales, value, StringComparison.Ordinal))
                {
                    return;
                }
                _uomSales = value;
                OnPropertyChanged(nameof(UomSales));
            }
        }
        

        public String IdGroupMaterial
        {
            get => _idGroupMaterial;
            set
            {
                if (string.Equals(_idGroupMaterial, value, StringComparison.Ordinal))
                {
                    return;
                }
                _idGroupMaterial = value;
                OnPropertyChanged(nameof(IdGroupMaterial));
            }
        }
        

        public String ReasonReject
        {
            get => _reasonReject;
            set
            {
                if (string.Equals(_reasonReject, value, StringComparison.Ordinal))
                {
                    return;
                }
                _reasonReject = value;
                OnPropertyChanged(nameof(ReasonReject));
            }
        }
        
        public Boolean CancelConfirmed
        {
            get => _cancelConfirmed;
            set
            {
                if (_cancelConfirmed == value)
                {
                    return;
                }
                _cancelConfirmed = value;
                OnPropertyChanged(nameof(CancelConfirmed));
            }
        }
        

        

        public Double ValueTotal
        {
            get => _valueTotal;
            set
            {
                if (_valueTotal == value)
                {
                    return;
                }
                _valueTotal = value;
                OnPropertyChanged(nameof(ValueTotal));
            }
        }
        

        public Double ValueNeto
        {
            get => _valueNeto;
            set
            {
                if (_valueNeto == value)
                {
                    return;
                }
                _valueNeto = value;
                OnPropertyChanged(nameof(ValueNeto));
            }
        }
        

        public Double ValueIva
        {
            get => _valueIva;
            set
            {
                if (_valueIva == value)
                {
                    return;
                }
                _valueIva = value;
                OnPropertyChanged(nameof(ValueIva));
            }
        }
        

        /// <summary>
        /// Called with no arguments at the end of SetQuantityValue, after this line's quantity,
        /// weight and pending values are already updated; if left null, the call is skipped.
        /// </summary>
        public Action LoadTotalWeight;
        

        /// <summary>
        /// Receives the change in units rather than the new total, measured against the previous
        /// quantity: going from 10 to 15 passes 5, and going from 15 to 0 passes -15. If left null,
        /// the call is skipped.
        /// </summary>
        public Action<int> LoadComboWeight;
        

        /// <summary>
        /// Invoked directly with Presentation.PesoBruto in AddValueDelegate and UnfocusDelegate, so
        /// it must be assigned before either command runs.
        /// </summary>
        public ValidateTotalWeight GetMaxQtityAccordingWeight;
        

        public Int32 QuantityComboParent
        {
            get => _quantityComboParent;
            set
            {
                if (_quantityComboParent == value)
                {
                    return;
                }
                _quantityComboParent = value;
                OnPropertyChanged(nameof(QuantityComboParent));
            }
        }
        

        public Int32 QuantityComboMultiplier
        {
            get => _quantityComboMultiplier;
            set
            {
                if (_quantityComboMultiplier == value)
                {
                    return;
                }
                _quantityComboMultiplier = value;
                OnPropertyChanged(nameof(QuantityComboMultiplier));
            }
        }

        public Int32 QuantityPending
        {
            get => _quantityPending;
            set
            {
                if (_quantityPending == value)
                {
                    return;
                }
                _quantityPending = value;
                // AddValueDelegate caps its step at QuantityPending, so bound add controls are
                // told to re-read the command whenever the pending amount changes.
                OnPropertyChanged(nameof(AddValueCommand));
                OnPropertyChanged(nameof(QuantityPending));
            }
        }
        

        public Double IsComboValid 
        {
            get => _isComboValid;
            set
            {
                if (_isComboValid == value)
                {
                    return;
                }
                _isComboValid = value;
                OnPropertyChanged(nameof(IsComboValid));
            }
        }

        public Boolean IsCancelLine 
        {
            get => _isCancelLine;
            set
            {
                if (_isCancelLine == value)
                {
                    return;
                }
                _isCancelLine = value;
                OnPropertyChanged(nameof(IsCancelLine));
            }
        }

        public String ProductHash 
        {
            get => _productHash;
            set
            {
                if (string.Equals(_productHash, value, StringComparison.Ordinal))
                {
                    return;
                }

                _productHash = value;
                OnPropertyChanged(nameof(ProductHash));
            }
        }

        public OrderDetailTrakingModel StateTraking  
        {
            get => _stateTraking;
            set
            {
                if(Equals(_stateTraking, value))
                {
                    return;
                }

                _stateTraking = value;
                OnPropertyChanged(nameof(StateTraking));
            }
        }

        public ObservableCollection<OrderDetailViewModel> ComboDetails  
        {
            get => _comboDetails;
            set
            {
                // Reference comparison, as in GroupNumPosition: replacing the collection raises a
                // change, but adding or removing items does not.
                if(Equals(ComboDetails, value))
                {
                    return;
                }

                _comboDetails = value;
                OnPropertyChanged(nameof(ComboDetails));
            }
        }

        /// <summary>
        /// Baseline that SetQuantityValue subtracts the scheduled quantity from. It raises no
        /// change itself and must be set before quantities are stepped. With 40 here and 15
        /// scheduled, QuantityPending becomes 25.
        /// </summary>
        public int QuantityPendingConfirmed  
        {
            get;
            set;
        }

        public Boolean Expandable 
        {
            get => _expandable;
            set
            {
                if (_expandable == value)
                {
                    return;
                }
                _expandable = value;
                OnPropertyChanged(nameof(Expandable));
            }
        }

        public Double QuantityOld 
        {
            get => _quantityOld;
            set
            {
                if (_quantityOld == value)
                {
                    return;
                }
                _quantityOld = value;
                OnPropertyChanged(nameof(QuantityOld));
            }
        }

        

        

        public DateTime MinDate  
        {
            get => _minDate;
            set
            {
                if(DateTime.Equals(_minDate, value))
                {
                    return;
                }

                _minDate = value;
                OnPropertyChanged(nameof(MinDate));
            }
        }

        public String ProductPosition  
        {
            get => _productPosition;
            set
            {
                if (string.Equals(_productPosition, value, StringComparison.Ordinal))
                {
                    return;
                }

                _productPosition = value;
                OnPropertyChanged(nameof(ProductPosition));
            }
        }
        

        /// <summary>
        /// Setting this directly updates neither the weight, the pending quantity nor the owner;
        /// only SetQuantityValue does that. UnfocusDelegate treats a value here that differs from
        /// _currentQtyToSchedule as not yet normalized.
        /// </summary>
        public Int32 QuantityToSchedule
        {
            get => _quantityToSchedule;
            set
            {
                if (_quantityToSchedule == value)
                {
                    return;
                }

                _quantityToSchedule = value;
                OnPropertyChanged(nameof(AddValueCommand));
                OnPropertyChanged(nameof(SubstractValueCommand));
                OnPropertyChanged(nameof(QuantityToSchedule));
            }
        }

        /// <summary>
        /// Filled only by SetQuantityValue, which truncates the product to int, so fractional
        /// weights are dropped.
        /// </summary>
        public Int32 WeightToSchedule
        {
            get => _weightToSchedule;
            set
            {
                if (_weightToSchedule == value)
                {
                    return;
                }
                _weightToSchedule = value;
                OnPropertyChanged(nameof(WeightToSchedule));
            }
        }

        
        # region Commands

        /// <summary>
        /// Each read creates a new DelegateCommand bound to this instance; none has a CanExecute
        /// check, so all step limits are applied inside the delegates themselves.
        /// </summary>
        public DelegateCommand AddValueCommand => new DelegateCommand(AddValueDelegate);

        public DelegateCommand SubstractValueCommand => new DelegateCommand(SubstractValueDelegate);

        public DelegateCommand UnfocusCommand => new DelegateCommand(UnfocusDelegate);

        #endregion

        #region Delegates

        private void AddValueDelegate()
        {
            // TryParse leaves 0 when multiplo is null or not an integer, and 0 then falls back to
            // a step of 1; "5" gives a step of 5.
            var rounding = 0;
            int.TryParse(Presentation.multiplo, out rounding);
            var numberToAdd = rounding == 0 ? 1 : rounding;

            var allowedWeight = GetMaxQtityAccordingWeight(Presentation.PesoBruto);
            // Clamp to the pending amount: with a multiple of 5 and 3 pending, the step becomes 3.
            // With 0 pending it becomes 0, so the quantity is resubmitted unchanged.
            if (numberToAdd > QuantityPending)
                numberToAdd = QuantityPending;

            // Only the step, not the new total, is compared with the limit: a step of 5 against a
            // limit of 4 leaves everything unchanged.
            if (numberToAdd > allowedWeight)
                return; // No se puede agregar

            // Builds on _currentQtyToSchedule rather than QuantityToSchedule, so a typed value
            // that has not been unfocused yet is ignored by the step.
            SetQuantityValue(_currentQtyToSchedule + numberToAdd);
        }

        private void SubstractValueDelegate()
        {
            var rounding = 0;
            int.TryParse(Presentation.multiplo, out rounding);
            var numberToAdd = rounding == 0 ? 1 : rounding;

            // Starting from 3 with a multiple of 5, the value -2 goes to the validator; any result
            // below zero is clamped to 0 before being applied.
            ValidateMultipleQuantity.ValidateQuantityMultiplier(_currentQtyToSchedule - numberToAdd, Presentation, out int roundedNumber);
            SetQuantityValue(roundedNumber < 0 ? 0 : roundedNumber);
        }

        /// <summary>
        /// Declared async void so the command can await the alert. The early return means a value
        /// set through SetQuantityValue is not normalized again.
        /// </summary>
        private async void UnfocusDelegate()
        {
            // Already validated.
            if (_currentQtyToSchedule == QuantityToSchedule)
                return;

            // Unlike subtracting, this normalization also receives the weight limit from
            // GetMaxQtityAccordingWeight, along with the Presentation that holds the multiple.
            ValidateMultipleQuantity.ValidateQuantityMultiplier(QuantityToSchedule, Presentation, out int roundedNumber, GetMaxQtityAccordingWeight(Presentation.PesoBruto));

            // The alert tells the user only when rounding to the multiple changed the typed
            // quantity.
            var weight = roundedNumber * (int)Presentation.PesoBruto;
            if (roundedNumber != QuantityToSchedule)
            {
                // Awaited, so SetQuantityValue runs only after the user dismisses the alert;
                // Application.Current.MainPage must exist at that point.
                await Application.Current.MainPage.DisplayAlert("Error", "Cantidad ha sido normalizada según el multiplo de (" + roundedNumber + "). El peso en camión no corresponde al de las órdenes. Por favor revisar y/o reintentar.", "OK");
            }

            SetQuantityValue(roundedNumber);
        }

        /// <summary>
        /// This is the single place where a scheduled quantity takes effect. A double is truncated,
        /// so 7.9 becomes 7. With PesoBruto 42.5 the weight is (int)297.5 = 297, and with 40
        /// confirmed pending, QuantityPending becomes 33.
        /// </summary>
        public void SetQuantityValue(double quantityToAdd)
        {
            QuantityToSchedule = (int)quantityToAdd;
            WeightToSchedule = (int)(QuantityToSchedule * Presentation.PesoBruto);
            QuantityPending = QuantityPendingConfirmed - QuantityToSchedule;
            // _currentQtyToSchedule still holds the previous quantity here, so this call passes
            // the delta; the field must be updated only after both callbacks, as the last line
            // does.
            LoadComboWeight?.Invoke(QuantityToSchedule - _currentQtyToSchedule);
            LoadTotalWeight?.Invoke();
            _currentQtyToSchedule = QuantityToSchedule;
        }

        #endregion

        # region Auxiliary fields

        /// <summary>
        /// Starts at 0, so the first SetQuantityValue reports its whole quantity as the delta to
        /// LoadComboWeight.
        /// </summary>
        private int _currentQtyToSchedule = 0;

        # endregion

        # region nums

        private string _numPosition;
        private List<int> _groupNumPosition;
        private PresentationModel _presentation;
        private string _productCode;
        private string _productDesc;
        /// <summary>
        /// Evaluated when the instance is constructed, so MinDate defaults to midnight of that day.
        /// </summary>
        private DateTime _minDate = DateTime.Today;
        private string _deliveryDate;
        private double _quantity;
        private string _plantCode;
        private string _uomSales;
        private string _idGroupMaterial;
        private string _reasonReject;
        private bool _cancelConfirmed;
        private double _valueTotal;
        private double _valueNeto;
        private double _valueIva;
        private int _quantityComboParent;
        private int _quantityComboMultiplier;
        private int _quantityPending;
        private double _isComboValid;
        private bool _isCancelLine;
        private string _productHash;
        private OrderDetailTrakingModel _stateTraking;
        private ObservableCollection<OrderDetailViewModel> _comboDetails;
        private bool _expandable;
        private double _quantityOld;
        private string _productPosition;
        private int _quantityToSchedule;
        private int _weightToSchedule;
    # endregion
    }
}
