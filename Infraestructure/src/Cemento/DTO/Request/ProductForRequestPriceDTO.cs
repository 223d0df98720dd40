/*
 * Describes one product line to be priced: accounts, product, quantity, unit, shipping and
 * unloading conditions, negotiation, payment condition, plant and delivery date.
 */
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class ProductForRequestPriceDTO
    {
        public string SoldToCode { get; set; }

        public string ShipToCode { get; set; }

        public string ProductCode { get; set; }

        public double Quantity { get; set; }

        public string SalesUomCode { get; set; }

        public string ShipCond { get; set; }

        /// <summary>
        /// An int here, as is IdInView on ProductWithPriceResponseDTO.
        /// </summary>
        public int IdInView { get; set; }

        public string UnloadType { get; set; }

        public string NegotiationType { get; set; }

        public string NegotiationId { get; set; }

        public string PayCondition { get; set; }

        public string PlantCode { get; set; }

        public DateTime DeliveryDate { get; set; }
    }
}
