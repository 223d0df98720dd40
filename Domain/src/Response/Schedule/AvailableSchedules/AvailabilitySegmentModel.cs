/*
 * One time segment of schedule availability: start and end dates and hours, busy and pre-schedule
 * flags, dock, and a nested booking record with its id, window and state.
 */
using Common.Cemento.Resources;
using System;

namespace Domain.Response.Schedule.AvailableSchedules
{
    public class AvailabilitySegmentModel
    {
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
        /// Returns the display text. When StartHour is null it returns the shared
        /// Messages.SelectMessage text; otherwise it returns something like "08:00 - 09:00". A null
        /// EndHour leaves "08:00 - ".
        /// </summary>
        public override string ToString() => (StartHour is null) ? Messages.SelectMessage : StartHour + " - " + EndHour;
    }

    public class AvailabilitySegmentScheduleModel
    {
        public int AppId { get; set; }
        public DateTime AppDateFrom { get; set; }
        public DateTime AppDateTo { get; set; }
        public int AppState { get; set; }
    }
}
