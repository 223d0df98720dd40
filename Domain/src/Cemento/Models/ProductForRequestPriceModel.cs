using System;

namespace Domain.Cemento.Models
{
    /// <summary>
    /// One product line for the price request; IdInView links the answer back to the line.
    /// </summary>
    public class ProductForRequestPriceModel
    {
        public string SoldToCode { get; set; }

        public string ShipToCode { get; set; }

        public string ProductCode { get; set; }

        public long Quantity { get; set; }

        public string ShipCond { get; set; }

        public int IdInView { get; set; }

        public string UnloadType { get; set; }

        public string NegotiationType { get; set; }

        public string NegotiationId { get; set; }

        public string PayCondition { get; set; }

        public string PlantCode { get; set; }

        public DateTime DeliveryDate { get; set; }
    }
}
