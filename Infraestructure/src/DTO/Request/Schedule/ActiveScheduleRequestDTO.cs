/*
 * Schedule query input that pairs CodDestinatario and CodSolicitante with a typed DateTime date.
 */
using System;

namespace Infraestructure.DTO.Request.Schedule
{
    public class ActiveScheduleRequestDTO
    {
        public string CodDestinatario { get; set; }
        public string CodSolicitante { get; set; }
        public DateTime Date { get; set; }
    }
}
