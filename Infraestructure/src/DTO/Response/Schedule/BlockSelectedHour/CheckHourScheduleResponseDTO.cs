/*
 * Result of checking a selected hour, with a booking id, an operation message and an integer
 * result code.
 */
namespace Infraestructure.DTO.Response.Schedule.BlockSelectedHour
{
    public class CheckHourScheduleResponseDTO
    {
        public string IdBooking { get; set; }
        public string OperationMessage { get; set; }
        public int OperationResult { get; set; }
    }
}
