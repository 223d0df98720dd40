/*
 * Wraps one TimeToContact value for a selectable list. Select carries the wrapped value, not this
 * view model, so the handler receives the TimeToContact itself. Setting ContactTime re-announces
 * the command so bindings fetch a new command instance.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Cemento.Enum;
using LibraryShared.ViewModels;
using Prism.Commands;

namespace LibraryShared.Cement.ViewModels.Domain
{
    public class TimeToContactViewModel : ViewModelBase
    {
        public delegate Task TimeToContactDelegate(TimeToContact sender);
        public event TimeToContactDelegate Select;

        private TimeToContact _contactTime;
        public TimeToContact ContactTime
        {
            get => _contactTime;
            set
            {
                if (Equals(_contactTime, value))
                    return;

                _contactTime = value;
                OnPropertyChanged(nameof(SelectTimeToContactCommand));
                OnPropertyChanged(nameof(ContactTime));
            }
        }

        public ICommand SelectTimeToContactCommand
        {
            // The value is read when the command executes, not when it is built, so the latest
            // ContactTime is sent.
            get => new DelegateCommand(() => Select?.Invoke(ContactTime));
        }
    }
}
