/*
 * Availability reply for a plant center, partnership and client, carrying a message and the list
 * of time segments.
 */
using System.Collections.Generic;

namespace Domain.Response.Schedule.AvailableSchedules
{
    public class AvailableScheduleResponseModel
    {
        public string PlantCenter { get; set; }
        public string Partnership { get; set; }
        public string Client { get; set; }
        public string Message { get; set; }
        public List<AvailabilitySegmentModel> AvailabilitySegments { get; set; }
    }
}
