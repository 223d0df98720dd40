/*
 * PSE payment request with entity and service codes, and transaction and VAT values as whole ints.
 * It also holds a currency, response and redirect URLs, a signature with the fields it signs, a
 * reference list that defaults to null, and an external-payment flag.
 */
using System;
using System.Collections.Generic;

namespace Domain.Cemento.Request.Payment
{
    public class PaymentPseRequestModel
    {

        public string EntityCode { get; set; }
        public string SrvCode { get; set; }
        public int TransValue { get; set; }
        public int TransVatValue { get; set; }
        public string SrvCurrency { get; set; }
        public string URLResponse { get; set; }
        public String URLRedirect { get; set; }
        public string Sign { get; set; }
        public string SignFields { get; set; }
        public List<String> ReferenceArray { get; set; }
        public bool IsExternalPay { get; set; }

    }
}
