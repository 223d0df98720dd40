/*
 * Carries a product-level cancel request with order, client and delivery data plus product lines.
 * It has an IsApp flag but, unlike CancelOrderRequestModel, no top-level reason or cancel-all
 * flag.
 */
using System.Collections.Generic;

namespace Domain.Request
{
    public class CancelProductRequestModel
    {
        public bool IsApp { get; set; }
        public string NumberOrder { get; set; }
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
