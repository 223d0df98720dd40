/*
 * Describes the cancellation of an order: the order number, a reason, a flag for cancelling
 * everything, and per-product detail lines, plus client, payment and delivery data for the order.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Request
{
    public class CancelOrderRequestDTO
    {
        #region Propiedades Publicas
        /// <summary>
        /// IsApp and IsCancelAll default to false when they are omitted.
        /// </summary>
        public bool IsApp { get; set; }
        public string NumberOrder { get; set; }
        public string ReasonReject { get; set; }
        public bool IsCancelAll { get; set; }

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
