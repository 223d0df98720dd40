/*
 * Represents one selectable day in the scheduling date picker: it holds the date, shows its
 * weekday and short date formatted for the es-CO culture, and tracks whether the day is selected.
 * Tapping runs ChangeDateCommand, which awaits the subscribed ChangeDate handler and flips
 * IsDateSelected only when that handler returns true.
 */
using LibraryShared.ViewModels;
using Prism.Commands;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling.StepTwo
{
    public class DateToScheduleViewModel : ViewModelBase
    {
        #region Properties

        public delegate Task<bool> ChangeDateActionDelegate(DateTime date);
        public event ChangeDateActionDelegate ChangeDate;

        private DateTime dateToShedule;
        public DateTime DateToShedule
        {
            get => dateToShedule;
            set
            {
                if (DateTime.Equals(dateToShedule, value))
                    return;

                dateToShedule = value;

                // DayOfWeek and DateShort are computed from the date, so they are announced here
                // along with the date itself.
                OnPropertyChanged(nameof(DayOfWeek));
                OnPropertyChanged(nameof(DateShort));
                OnPropertyChanged(nameof(DateToShedule));
            }
        }

        private bool isDateSelected;
        public bool IsDateSelected
        {
            get => isDateSelected;
            set
            {
                if (isDateSelected == value)
                    return;

                isDateSelected = value;
                OnPropertyChanged();
            }
        }

        public string DayOfWeek => DateToShedule.ToString("dddd", new System.Globalization.CultureInfo("es-CO"));

        public string DateShort => DateToShedule.ToString("dd MMM", new System.Globalization.CultureInfo("es-CO"));

        public ICommand ChangeDateCommand => new DelegateCommand(ChangeDateDelegate);
        #endregion

        async void ChangeDateDelegate()
        {
            // With several subscribers, only the last handler's awaited result decides the toggle.
            bool dateChanged = await ChangeDate?.Invoke(DateToShedule);

            if (dateChanged)
                IsDateSelected = !IsDateSelected;
        }
    }
}
