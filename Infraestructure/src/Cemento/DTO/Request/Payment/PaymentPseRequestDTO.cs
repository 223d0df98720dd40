/*
 * Holds the data for starting a PSE payment: entity and service codes, transaction and VAT values,
 * currency, response and redirect URLs, a signature with its field list, and references.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Request.Payment
{
    public class PaymentPseRequestDTO
    {
        public string EntityCode { get; set; }

        public string SrvCode { get; set; }

        /// <summary>
        /// TransValue and TransVatValue are int, so no fractional part can be sent.
        /// </summary>
        public int TransValue { get; set; }

        public int TransVatValue { get; set; }

        public string SrvCurrency { get; set; }

        public string URLResponse { get; set; }

        public string URLRedirect { get; set; }

        public string Sign { get; set; }

        public string SignFields { get; set; }

        public List<string> ReferenceArray { get; set; }

        public bool IsExternalPay { get; set; }
    }
}
