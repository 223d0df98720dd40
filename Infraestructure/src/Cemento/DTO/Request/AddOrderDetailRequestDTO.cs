/*
 * Describes one order line: product, sales unit, city type, plant, quantity, delivery date,
 * unloading and negotiation terms, display names and computed prices.
 */
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class AddOrderDetailRequestDTO
    {
        public string PosNumber { get; set; }

        public string ProductCode { get; set; }

        public string SalesUomCode { get; set; }

        public string CityType { get; set; }

        public string PlantCode { get; set; }

        /// <summary>
        /// A double, so fractional quantities such as 2.5 pass through unchanged.
        /// </summary>
        public double Quantity { get; set; }

        public DateTime DeliveryDate { get; set; }

        public string UnloadType { get; set; }

        public string NegotiationType { get; set; }

        public string NegotiationId { get; set; }

        public string BonificationFlag { get; set; }

        public string ProductName { get; set; }

        public string PresentationName { get; set; }

        public string UnitMeasure { get; set; }

        public double Subtotal { get; set; }

        public double Iva { get; set; }

        public double TotalPrice { get; set; }

        /// <summary>
        /// Same type as the enclosing line, so a line can carry one nested combo component; it is
        /// null unless a caller assigns it.
        /// </summary>
        public AddOrderDetailRequestDTO ComboDetail { get; set; }

        public bool IsPartOfCombo { get; set; }
    }
}
