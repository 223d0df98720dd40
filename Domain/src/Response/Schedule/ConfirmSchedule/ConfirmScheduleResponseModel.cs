/*
 * Confirmation reply with a message, a transaction number and an integer type.
 */
using System;

namespace Domain.Response.Schedule.ConfirmSchedule
{
    public class ConfirmScheduleResponseModel
    {
        public string Message { get; set; }
        public string TransactionNumber { get; set; }
        public int Type { get; set; }
    }
}
