/*
 * Invoice query filter by NIT, client code, bill number, emission dates and expiration dates. The
 * dates are strings, so this class enforces no format.
 */
using System;

namespace Domain.Cemento.Request.Payment
{
    public class InvoiceRequestModel
    {
        public string Nit { get; set; }
        public string ClientCode { get; set; }
        public string EmisionFromDate { get; set; }
        public string EmisionUntilDate { get; set; }
        public string ExpirationFromDate { get; set; }
        public string ExpirationUntilDate { get; set; }
        public String BillNumber { get; set; }
    }
}
