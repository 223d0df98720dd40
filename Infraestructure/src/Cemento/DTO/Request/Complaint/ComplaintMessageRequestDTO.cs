/*
 * Carries the account identity, the order number, its success date and a free-text message as one
 * complaint request payload.
 */
using System;

namespace Infraestructure.Cemento.DTO.Request.Complaint
{
    public class ComplaintMessageRequestDTO
    {
        public string AccountName { get; set; }
        public string AccountId { get; set; }
        public string AccountNit { get; set; }
        public string OrderNumber { get; set; }
        public DateTime SuccessDate { get; set; }
        public string Message { get; set; }
    }
}
