/*
 * Schedule confirmation result with a message, a transaction number and an integer type.
 */
using System;

namespace Infraestructure.DTO.Response.Schedule.ConfirmSchedule
{
    public class ConfirmScheduleResponseDTO
    {
        public string Message { get; set; }
        public string TransactionNumber { get; set; }
        public int Type { get; set; }
    }
}
