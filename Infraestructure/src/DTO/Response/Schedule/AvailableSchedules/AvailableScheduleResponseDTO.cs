/*
 * Available schedule response for a plant center, partnership and client, listing its availability
 * segments. Each segment spans a start and end DateTime with separate hour strings, flags whether
 * it is busy or pre-scheduled, and names a dock. A segment may also hold the appointment that
 * occupies it, with the appointment's id, date range and state.
 */
using System;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.Schedule.AvailableSchedules
{
    public class AvailabilitySegmentDTO
    {
        public int SegmentID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string StartHour { get; set; }
        public string EndHour { get; set; }
        public bool Busy { get; set; }
        public bool PreSchedule { get; set; }
        public AvailabilitySegmentScheduleDTO Schedule { get; set; }
        public string Dock { get; set; }
    }

    public class AvailabilitySegmentScheduleDTO
    {
        public int AppId { get; set; }
        public DateTime AppDateFrom { get; set; }
        public DateTime AppDateTo { get; set; }
        public int AppState { get; set; }
    }

    public class AvailableScheduleResponseDTO
    {
        public string PlantCenter { get; set; }
        public string Partnership { get; set; }
        public string Client { get; set; }
        public string Message { get; set; }
        public List<AvailabilitySegmentDTO> AvailabilitySegments { get; set; }
    }
}
