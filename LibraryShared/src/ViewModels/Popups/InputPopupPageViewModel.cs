/*
 * A popup that collects an order number and hands it back to the page that opened it.
 * AcceptCommand navigates back with OrderNumber under "OrderNumberSelected", and the caller reads
 * it from its own navigation parameters. No check is made first, so a null or empty value is sent
 * as is. NavigationMode is only a bindable property here.
 */
using Prism.Commands;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Popups
{
    public class InputPopupPageViewModel : ViewModelBase
    {
        private NavigationMode _navigationMode;

        public NavigationMode NavigationMode
        {
            get => _navigationMode;
            set
            {
                if (_navigationMode == value) return;
                _navigationMode = value;
                OnPropertyChanged();
            }
        }

        private string _orderNumber;

        public string OrderNumber
        {
            get => _orderNumber;
            set
            {
                // Uses an ordinal comparison, so values that differ only in case still count as a
                // change and notify.
                if (string.Equals(_orderNumber, value, System.StringComparison.Ordinal)) return;
                _orderNumber = value;
                OnPropertyChanged();
            }
        }

        public InputPopupPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        /// <summary>
        /// A new command is created on each read of the property.
        /// </summary>
        public ICommand AcceptCommand => new DelegateCommand(async () => await ReturnValue());

        private async Task ReturnValue()
        {
            var parameters = new NavigationParameters { { "OrderNumberSelected", OrderNumber } };
            await NavigationService.GoBackAsync(parameters);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            System.Console.Write(".");
            base.OnNavigatedTo(parameters);
        }
    }
}
