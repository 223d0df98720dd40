using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Wraps one account of any type for a selectable list; the owner handles taps through Select.
    /// </summary>
    public class AccountViewModel<T> : ViewModelBase
    {
        public delegate Task AccountDelegate(T sender);
        public event AccountDelegate Select;
        T _account;
        public T Account
        {
            get => _account;
            set
            {
                if (object.Equals(_account, value)) return;
                _account = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A new command is built on each read. Select receives the current Account, and nothing
        /// happens when no handler is attached.
        /// </summary>
        public ICommand SelectAccountCommand => new DelegateCommand(() => { Select?.Invoke(Account); });
    }
}
