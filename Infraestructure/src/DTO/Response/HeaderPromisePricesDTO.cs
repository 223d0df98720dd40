/*
 * Header of a promise-and-prices response. None of its properties has a JsonProperty attribute, so
 * unlike the order detail DTOs it declares no key mapping of its own. It mixes a result code and
 * message, a contingency status and message, order identity and dates, parties, pay and freight
 * terms, price totals as doubles, and flags for cancellation and app origin.
 */
namespace Infraestructure.DTO.Response
{
    public class HeaderPromisePricesDTO
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public int ContingencyStatus { get; set; }
        public string ContingencyMessage { get; set; }
        public string OrderNumber { get; set; }
        public string PurchaseOrder { get; set; }
        /// <summary>
        /// OrderDate and OrderDateFormat are both strings, and nothing here keeps one in step with
        /// the other.
        /// </summary>
        public string OrderDate { get; set; }
        public string SoldTo { get; set; }
        public string ShipTo { get; set; }
        public string DeliveryPreferenceDate { get; set; }
        public string FreightTerms { get; set; }
        public string TextDescriptive { get; set; }
        public string SalesDocCl { get; set; }
        public string IdSaleOrg { get; set; }
        public string IdText { get; set; }
        public string Source { get; set; }
        public string IdLang { get; set; }
        public string CustomerID { get; set; }
        public string PayCondition { get; set; }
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
