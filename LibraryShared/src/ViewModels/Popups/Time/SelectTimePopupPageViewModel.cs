/*
 * Backs a time-picker popup. The caller passes the selectable hours and a Schedule that maps each
 * hour to its allowed minute strings. Choosing an hour reloads Minutes from that hour's Schedule
 * entry through OnSelectedHourChanged. SelectTimeCommand parses the chosen hour and minute into a
 * TimeSpan, which is returned as SelectedTime. Initialize preselects an hour and a minute from an
 * incoming SelectedTime when one fits the schedule.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Popups.Time
{
    public class SelectTimePopupPageViewModel : ViewModelBase
    {
        private ICollection<string> _hours;
        private ICollection<string> _minutes;
        private string _selectedHour;
        private string _selectedMinute;

        /// <summary>
        /// Keys are hours. Values are the minute strings allowed in that hour, compared as
        /// two-digit text such as "05".
        /// </summary>
        public Dictionary<int, List<string>> Schedule { get; set; }

        public ICollection<string> Hours
        {
            get => _hours;
            set
            {
                SetProperty(ref _hours, value);
            }
        }

        public ICollection<string> Minutes
        {
            get => _minutes;
            set
            {
                SetProperty(ref _minutes, value);
            }
        }

        public string SelectedHour
        {
            get => _selectedHour;
            set
            {
                SetProperty(ref _selectedHour, value, OnSelectedHourChanged);
            }
        }

        public string SelectedMinute
        {
            get => _selectedMinute;
            set
            {
                SetProperty(ref _selectedMinute, value);
            }
        }

        public ICommand SelectTimeCommand => new DelegateCommand(async () => await SelectTime());

        public SelectTimePopupPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Hours"))
            {
                var hoursList = parameters.GetValue<List<string>>("Hours");
                Hours = new ObservableCollection<string>(hoursList);
            }
            if (parameters.ContainsKey("Schedule"))
            {
                Schedule = parameters.GetValue<Dictionary<int, List<string>>>("Schedule");

            }
            // Each branch below reads Schedule, so the caller must supply a non-empty one.
            // TimeSpan.MinValue means there is no previous time, and it falls back to the first
            // scheduled hour.
            if (parameters.TryGetValue("SelectedTime", out TimeSpan time))
            {
                if (time != TimeSpan.MinValue)
                {
                    KeyValuePair<int, List<string>> hour;
                    // Keeps the incoming hour if Schedule has it, otherwise uses the first entry.
                    if (Schedule.TryGetValue(time.Hours, out List<string> itemList))
                        hour = new KeyValuePair<int, List<string>>(time.Hours, itemList);
                    else
                        hour = Schedule.First();
                    // Setting SelectedHour first loads Minutes for that hour before SelectedMinute
                    // is chosen. For example, 14:05 with Schedule {14: ["00","30"]} selects "14",
                    // and since "05" is not listed it selects the first minute, "00".
                    SelectedHour = hour.Key.ToString();
                    SelectedMinute = hour.Value?.Contains(time.Minutes.ToString("00")) == true ? time.Minutes.ToString("00") : hour.Value?.FirstOrDefault();
                }
                else
                {
                    SelectedHour = Schedule.First().Key.ToString();
                }
            }
            else
            {
                SelectedHour = Schedule.First().Key.ToString();
            }

            base.Initialize(parameters);
        }

        public void OnSelectedHourChanged()
        {
            LoadMinutes();
        }

        private void LoadMinutes()
        {
            if (Schedule == null)
                return;
            // The old collection is emptied before it is replaced with a new one for the selected
            // hour.
            if (Minutes != null)
                Minutes.Clear();
            // Finds the hour by comparing the text of each key with SelectedHour.
            var minutes = Schedule.FirstOrDefault(x => x.Key.ToString() == SelectedHour);
            Minutes = new ObservableCollection<string>(minutes.Value);
        }

        private async Task SelectTime()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // Seconds are always zero. A null or non-numeric hour or minute makes int.Parse
                // throw, and the catch shows that as an alert.
                var time = new TimeSpan(int.Parse(SelectedHour), int.Parse(SelectedMinute), 0);
                var parameters = new NavigationParameters();
                parameters.Add("SelectedTime", time);
                await NavigationService.GoBackAsync(parameters);
            }
            catch (Exception ex)
            {
                await DialogsComponent.Alert(ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
