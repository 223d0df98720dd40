/*
 * Describes one payment history entry; Date is a DateTime while TransactionDate is a string, and
 * Value is nullable, so a missing amount stays null instead of zero.
 */
using System;

namespace Infraestructure.Cemento.DTO.Response.Payment
{
    public class PaymentHistoryDTO
    {
        public string AuthorizationNumber { get; set; }

        public DateTime Date { get; set; }

        public string PaymentReference { get; set; }

        public string TransactionDate { get; set; }

        public string TransactionState { get; set; }

        public string TransactionStateCod { get; set; }

        public double? Value { get; set; }

        public string OrderNumber { get; set; }

        public string Reference { get; set; }
    }
}
