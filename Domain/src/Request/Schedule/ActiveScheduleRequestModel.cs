/*
 * Query for active schedules, keyed by CodDestinatario and CodSolicitante for one DateTime.
 */
using System;

namespace Domain.Request.Schedule
{
    public class ActiveScheduleRequestModel
    {
        public string CodDestinatario { get; set; }
        public string CodSolicitante { get; set; }
        public DateTime Date { get; set; }
    }
}
