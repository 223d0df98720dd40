
namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Form field holding a value of any type together with a validity flag that the view can bind
    /// to.
    /// </summary>
    public class FieldViewModel<T> : ViewModelBase
    {
        public T Value
        {
            get => _value;
            set
            {
                if (object.Equals(_value, value)) return;
                _value = value;
                OnPropertyChanged();
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                if (_isValid == value) return;
                _isValid = value;
                OnPropertyChanged();
            }
        }

        #region Override methods
        /// <summary>
        /// Returns null when Value is null instead of throwing.
        /// </summary>
        public override string ToString() => Value?.ToString();
        #endregion
        
        #region Private variables
        T _value;
        /// <summary>
        /// Fields start valid, so no error shows before validation first runs.
        /// </summary>
        bool _isValid = true;
        #endregion
    }
}
