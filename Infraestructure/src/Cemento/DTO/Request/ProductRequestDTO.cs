/*
 * Describes a product in an order with base and bonus quantities, category, cement type, city
 * type, plant, presentation, negotiation data, multiple and unloading type.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class ProductRequestDTO
    {
        public int BaseProductQuantity { get; set; }

        public int BonusProductQuantity { get; set; }

        public string Category { get; set; }

        public string CementType { get; set; }

        public string CityType { get; set; }

        /// <summary>
        /// A long rather than a DateTime, so callers must agree on how the number encodes the date.
        /// </summary>
        public long DeliveryDate { get; set; }

        public string Description { get; set; }

        public string MeasureUnit { get; set; }

        public int Multiple { get; set; }

        public string Negotiation { get; set; }

        /// <summary>
        /// NegotiationAmount is text while the quantity fields are int.
        /// </summary>
        public string NegotiationAmount { get; set; }

        public string NegotiationType { get; set; }

        public int OrderProductId { get; set; }

        public string PlantCode { get; set; }

        public string PresentationCode { get; set; }

        public int ProductId { get; set; }

        public string ProductName { get; set; }

        public int Quantity { get; set; }

        public string UnloadType { get; set; }
    }
}
