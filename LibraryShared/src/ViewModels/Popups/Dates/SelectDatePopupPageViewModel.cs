/*
 * Backs a date-picker popup. Initialize reads the optional navigation parameters that set up the
 * calendar: the dates to mark, the min and max bounds, date disabling, holiday checking and a
 * return key. SelectDateCommand sends the tapped date back to the previous page. When holiday
 * checking is on, the date is first checked through the injected IUtilService, and a holiday keeps
 * the popup open with an alert. The ReturnKey received on entry is sent back with the result, so
 * the opening page can tell which request the answer belongs to.
 */
using Domain.Base.Services;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using XamForms.Controls;
using Xamarin.Forms;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Popups.Dates
{
    public class SelectDatePopupPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Used only for the holiday lookup in SelectDate.
        /// </summary>
        IUtilService _orderService;

        Nullable<DateTime> _maxDate;
        Nullable<DateTime> _minDate;
        ICollection<SpecialDate> _dates;

        public Nullable<DateTime> MaxDate
        {
            get => _maxDate;
            set
            {
                SetProperty(ref _maxDate, value);
            }
        }

        public Nullable<DateTime> MinDate
        {
            get => _minDate;
            set
            {
                SetProperty(ref _minDate, value);
            }
        }

        public ICollection<SpecialDate> Dates
        {
            get => _dates;
            set
            {
                SetProperty(ref _dates, value);
            }
        }

        public ICommand SelectDateCommand => new DelegateCommand<DateTime?>(async (date) => await SelectDate(date));

        /// <summary>
        /// Defaults to true when the caller sends no DisableDates parameter.
        /// </summary>
        bool _disableDates = true;
        public bool DisableDates
        {
            get => _disableDates;
            set
            {
                SetProperty(ref _disableDates, value);
            }
        }

        /// <summary>
        /// Off by default; only a ValidateHolidays parameter of true turns on the holiday lookup in
        /// SelectDate.
        /// </summary>
        bool _validateHolidays = false;
        public bool ValidateHolidays
        {
            get => _validateHolidays;
            set
            {
                SetProperty(ref _validateHolidays, value);
            }
        }

        string _returnKey = null;

        /// <summary>
        /// Closes the popup without returning a date, so the caller receives no SelectedDate
        /// parameter.
        /// </summary>
        public ICommand TempCommand => new DelegateCommand(async() => await GoBack());

        public string ReturnKey
        {
            get => _returnKey;
            private set
            {
                SetProperty(ref _returnKey, value);
            }
        }

        public SelectDatePopupPageViewModel(INavigationService navigationService, IUtilService orderService) :base(navigationService)
        {
            // Created here so LoadDates can add to it and the bound calendar sees each added item.
            this.Dates = new ObservableCollection<SpecialDate>();
            _orderService = orderService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Each parameter is optional, and a missing key leaves its field at its default.
            // MaxDate, MinDate, DisableDates and ValidateHolidays are cast directly, so the caller
            // must pass them as DateTime? and bool.
            if (parameters.ContainsKey("Dates"))
            {
                var dates = parameters.GetValue<List<DateTime>>("Dates");
                LoadDates(dates);
            }
            if (parameters.TryGetValue("MaxDate", out object maxDate))
            {
                MaxDate = (Nullable<DateTime>)maxDate;
            }
            if (parameters.TryGetValue("MinDate", out object minDate))
            {
                MinDate = (Nullable<DateTime>)minDate;
            }
            if (parameters.TryGetValue("DisableDates", out object disableDates))
            {
                DisableDates = (bool)disableDates;
            }
            if(parameters.TryGetValue("ValidateHolidays", out object validateHolidays))
            {
                ValidateHolidays = (bool)validateHolidays;
            }
            if(parameters.TryGetValue("ReturnKey", out string returnKey))
            {
                ReturnKey = returnKey;
            }

            base.Initialize(parameters);
        }

        private void LoadDates(List<DateTime> dates)
        {
            // Each supplied date becomes a selectable SpecialDate appended to Dates; duplicates
            // are added as they are.
            dates.ForEach(date => {
                this.Dates.Add(new SpecialDate(date)
                {
                    Selectable = true
                });
            });
        }

        private async Task SelectDate(DateTime? date)
        {
            // Ignores a second tap while a selection is still being processed; the finally block
            // resets the flag.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                if (ValidateHolidays)
                {
                    if (await _orderService.IsHoliday(date.Value))
                    {
                        await DialogsComponent.Alert("Recuerda que las fechas de entrega se programan en días hábiles. Por favor selecciona una fecha diferente");
                        // Returning here leaves the popup open so the user can pick another day.
                        return;
                    }
                }

                var parameters = new NavigationParameters();
                parameters.Add("SelectedDate", date);
                var keys = parameters;
                // ReturnKey is added only when the caller supplied one.
                if (ReturnKey != null)
                    keys.Add("ReturnKey", ReturnKey);
                var response = await NavigationService.GoBackAsync(keys);
            }
            catch (Exception ex)
            {
                // A failure in the holiday lookup or in navigation is shown to the user instead of
                // propagating.
                await DialogsComponent.Alert(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task GoBack()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
