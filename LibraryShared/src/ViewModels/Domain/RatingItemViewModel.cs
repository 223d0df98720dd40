using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// One selectable step in a rating scale. Select is synchronous here, unlike the Task-returning
    /// delegates of the other items.
    /// </summary>
    public class RatingItemViewModel : ViewModelBase
    {
        public delegate void RatingItemDelegate(RatingItemViewModel sender);
        public event RatingItemDelegate Select;

        bool _isSelected;
        int _value;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                // Raised on every change, so the view can restyle the item when the owner toggles
                // it.
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public int Value
        {
            get => _value;
            set
            {
                if (_value == value) return;
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Handlers usually compare Value against the other items to set IsSelected.
        /// </summary>
        public ICommand SelectRatingItemCommand => new DelegateCommand(() => { Select?.Invoke(this); });
    }
}
