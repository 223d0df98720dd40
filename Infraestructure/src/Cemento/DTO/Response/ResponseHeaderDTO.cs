/*
 * Carries a response code and message plus a contingency state from ContingencyStateEnum with its
 * message.
 */
using Common.Enum;

namespace Infraestructure.Cemento.DTO.Response
{
    public class ResponseHeaderDTO
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public ContingencyStateEnum ContingencyStatus { get; set; }

        public string ContingencyMessage { get; set; }
    }
}
