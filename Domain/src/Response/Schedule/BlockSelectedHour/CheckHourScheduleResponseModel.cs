/*
 * Result of checking an hour: a booking id, message text and an integer result code.
 */
namespace Domain.Response.Schedule.BlockSelectedHour
{
    public class CheckHourScheduleResponseModel
    {
        public string IdBooking { get; set; }
        public string OperationMessage { get; set; }
        public int OperationResult { get; set; }
    }
}
