/*
 * One payment history entry: authorization number, references, transaction state with its code,
 * value and order number. Date is a DateTime while TransactionDate stays a string.
 */
using System;

namespace Domain.Cemento.Response.Payment
{
    public class PaymentHistoryModel
    {
        public string AuthorizationNumber { get; set; }
        public DateTime Date { get; set; }
        public string PaymentReference { get; set; }
        public string TransactionDate { get; set; }
        public string TransactionState { get; set; }
        public string TransactionStateCod { get; set; }
        public double Value { get; set; }
        public string OrderNumber { get; set; }
        public string Reference { get; set; }
    }
}
