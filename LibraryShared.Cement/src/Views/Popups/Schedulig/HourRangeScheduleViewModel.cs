/*
 * Row model for one availability time slot. It holds the segment's dates, hours, dock and schedule
 * data, and raises Select when its command runs so a listening page can act on the chosen slot.
 */
using Common.Cemento.Resources;
using Domain.Response.Schedule.AvailableSchedules;
using Prism.Commands;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.Cement.Views.Popups.Schedulig
{
    public class HourRangeScheduleViewModel
    {
        public event HoursDelegate Select;
        public int SegmentID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StartHour { get; set; }
        public string EndHour { get; set; }
        public bool Busy { get; set; }
        public bool PreSchedule { get; set; }
        public AvailabilitySegmentScheduleModel Schedule { get; set; }
        public string Dock { get; set; }

        /// <summary>
        /// Select is null until a page subscribes, so running the command before that does nothing.
        /// </summary>
        public ICommand SelectHourCommand => new DelegateCommand(() =>
        {
            Select?.Invoke(this);
        });

        public override string ToString()
        {
            // Shows the range as StartHour - EndHour, for example 08:00 - 10:00, or the shared
            // select prompt when StartHour is null; EndHour is not checked.
            return StartHour != null ? StartHour + " - " + EndHour : Messages.SelectMessage;
        }
        public delegate Task HoursDelegate(HourRangeScheduleViewModel sender);
    }
}
