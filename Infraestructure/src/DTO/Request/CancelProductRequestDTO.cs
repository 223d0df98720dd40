/*
 * Requests cancellation of individual order lines: the order number, detail lines each with its
 * own IsCancel flag and reason, and the client, payment and delivery data. It has no order-level
 * reason and no cancel-all flag.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Request
{
    public class CancelProductRequestDTO
    {
        #region Propiedades Publicas
        public bool IsApp { get; set; }
        public string NumberOrder { get; set; }

        public List<CancelProductDetailRequestDTO> Details { get; set; }
        public string Client { get; set; }
        public string Company { get; set; }
        public string WayToPay { get; set; }
        public string TypeDownload { get; set; }
        public string DeliveryAddress { get; set; }
        public string PurchaseOrder { get; set; }
        public string EmailUser { get; set; }
        #endregion Propiedades Publicas
    }
}
