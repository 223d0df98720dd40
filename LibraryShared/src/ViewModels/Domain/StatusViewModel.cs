using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Selectable status text; handlers receive only the string.
    /// </summary>
    public class StatusViewModel : ViewModelBase
    {
        public delegate Task StatusDelegate(string sender);

        public event StatusDelegate Select;

        string _status;
        public string Status
        {
            get => _status;
            set
            {
                if (string.Equals(_status, value)) return;
                _status = value;
                // Notifies SelectStatusCommand so bindings fetch a new command bound to the new
                // Status.
                OnPropertyChanged(nameof(SelectStatusCommand));
                OnPropertyChanged();
            }
        }

        public ICommand SelectStatusCommand => new DelegateCommand(() => { Select?.Invoke(Status); });
    }
}
