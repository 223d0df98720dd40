/*
 * Holds the header of a promise-and-prices result: a status code and message, a contingency status
 * and message, order identity and dates, sales data, customer and payment data, price totals and
 * delivery details. No member has logic; every value is kept as set.
 */
using System;

namespace Domain.Response
{
    public class HeaderPromisePricesModel
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public int ContingencyStatus { get; set; }
        public string ContingencyMessage { get; set; }

        public string OrderNumber { get; set; }
        public string PurchaseOrder { get; set; }
        /// <summary>
        /// OrderDate is a DateTime while OrderDateFormat is a separate string; they are not linked,
        /// so setting one leaves the other unchanged.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public string SoldTo { get; set; }
        public string ShipTo { get; set; }
        public DateTime DeliveryPreferenceDate { get; set; }
        public string FreightTerms { get; set; }
        public string TextDescriptive { get; set; }
        public string SalesDocCl { get; set; }

        // Datos de venta.
        public string IdSaleOrg { get; set; }
        public string IdText { get; set; }
        public string Source { get; set; }
        public string IdLang { get; set; }

        public string CustomerID { get; set; }
        public string PayCondition { get; set; }
        /// <summary>
        /// Price totals are stored independently; TotalPrice is not computed here from
        /// SubTotalPrice, TaxPrice, DownloadPrice or TotalFlete.
        /// </summary>
        public double TotalPrice { get; set; }
        public double SubTotalPrice { get; set; }
        public double TaxPrice { get; set; }
        public double DownloadPrice { get; set; }
        public double TotalFlete { get; set; }
        public string CreadoPor { get; set; }
        public string Client { get; set; }
        public string Company { get; set; }
        public string WayToPay { get; set; }
        public string TypeDownload { get; set; }
        public string DeliveryAddress { get; set; }
        public string Direction { get; set; }
        public string EmailUser { get; set; }
        public bool IsCancel { get; set; }
        public string OrderDateFormat { get; set; }
        public bool IsApp { get; set; }
    }
}
