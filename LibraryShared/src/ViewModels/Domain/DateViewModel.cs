using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Selectable date entry; handlers get the date value, not this view model.
    /// </summary>
    public class DateViewModel : ViewModelBase
    {
        public delegate Task DateDelegate(DateTime sender);

        public event DateDelegate Select;

        DateTime _date;

        public DateTime Date
        {
            get => _date;
            set
            {
                if (DateTime.Equals(_date, value)) return;
                _date = value;
                // Notifies SelectDateCommand too, so bindings pick up a fresh command that invokes
                // with the new Date.
                OnPropertyChanged(nameof(SelectDateCommand));
                OnPropertyChanged();
            }
        }


        public ICommand SelectDateCommand => new DelegateCommand(() => { Select?.Invoke(Date); });
    }
}
