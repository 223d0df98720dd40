/*
 * Carries a request to cancel an order. It holds the order number, a reject reason, a flag for
 * cancelling the whole order, client and delivery data, the user's email, and per-product detail
 * lines.
 */
using System.Collections.Generic;

namespace Domain.Request
{
    public class CancelOrderRequestModel
    {
        public string NumberOrder { get; set; }
        public string ReasonReject { get; set; }
        public bool IsCancelAll { get; set; }
        public string Client { get; set; }
        public string Company { get; set; }
        public string WayToPay { get; set; }
        public string TypeDownload { get; set; }
        public string DeliveryAddress { get; set; }
        public string PurchaseOrder { get; set; }
        public string EmailUser { get; set; }
        public List<CancelProductDetailRequestModel> Details { get; set; }
    }
}
