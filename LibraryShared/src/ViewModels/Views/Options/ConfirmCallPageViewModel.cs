/*
 * Confirmation page shown after a contact request. OnNavigatedTo takes the RequestContactModel
 * passed as "CallInfo" and shows its phone and estimated time, formatted for Spanish (Colombia).
 * MakeAnotherCallCommand navigates back and passes "hasToReload" = true to the previous page.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Domain.Base.Models.Utils;
using Prism.Commands;
using Prism.Navigation;
using Xamarin.Forms;

namespace LibraryShared.ViewModels.Views.Options
{
    public class ConfirmCallPageViewModel : ViewModelBase
    {
        private string _estimatedTime;

        public string EstimatedTime
        {
            get => _estimatedTime;
            set
            {
                if (string.Equals(_estimatedTime, value, StringComparison.Ordinal)) return;
                _estimatedTime = value;
                OnPropertyChanged();
            }
        }

        private string _phone;

        public string Phone
        {
            get => _phone;
            set
            {
                if (string.Equals(_phone, value, StringComparison.Ordinal)) return;
                _phone = value;
                OnPropertyChanged();
            }
        }

        public ConfirmCallPageViewModel(INavigationService navigationService) : base(navigationService)
        {

        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Both properties are filled only when "CallInfo" is present and holds a
            // RequestContactModel. Otherwise they keep their earlier values.
            if (parameters.TryGetValue("CallInfo", out RequestContactModel value))
            {
                // "hh" is a 12-hour clock and "tt" the culture's AM/PM designator. For example,
                // 14:05 shows as hour 02 with the es-CO PM marker, then the Spanish weekday, the
                // two-digit day and the Spanish month name.
                EstimatedTime = value.EstimateTime.ToString("hh:mm tt dddd dd MMMM", new CultureInfo("es-CO"));
                Phone = value.Phone;
            }

            base.OnNavigatedTo(parameters);
        }

        public ICommand MakeAnotherCallCommand => new DelegateCommand(async () => await MakeAnotherCall());

        private async Task MakeAnotherCall()
        {
            // The previous page receives this flag through its own OnNavigatedTo parameters.
            var parameters = new NavigationParameters { { "hasToReload", true } };
            await NavigationService.GoBackAsync(parameters);
        }
    }
}
