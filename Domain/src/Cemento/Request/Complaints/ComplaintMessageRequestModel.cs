/*
 * Carries a complaint message with the account's name, id and NIT, an order number and a success
 * date.
 */
using System;

namespace Domain.Cemento.Request.Complaints
{
    public class ComplaintMessageRequestModel
    {
        public string AccountName { get; set; }
        public string AccountId { get; set; }
        public string AccountNit { get; set; }
        public string OrderNumber { get; set; }
        public DateTime SuccessDate { get; set; }
        public string Message { get; set; }
    }
}
