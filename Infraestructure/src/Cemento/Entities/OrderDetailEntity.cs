/*
 * Holds one position of an order's detail: product, presentation, plant, city type, delivery date,
 * unload and negotiation data, and the bonification flag. Quantity and TotalPrice are doubles, so
 * fractional amounts are kept as is. It carries no SQLite attributes, so it is not shaped as a
 * table row.
 */
using System;

namespace Infraestructure.Cemento.Entities
{
    public class OrderDetailEntity
    {
        public OrderDetailEntity() { }
        public string PosNumber { get; set; }
        public string ProductCode { get; set; }
        public string SalesUomCode { get; set; }
        public string CityType { get; set; }
        public string PlantCode { get; set; }
        public double Quantity { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string UnloadType { get; set; }
        public string NegotiationType { get; set; }
        public string NegotiationId { get; set; }
        public string BonificationFlag { get; set; }
        public string ProductName { get; set; }
        public string PresentationName { get; set; }
        public string UnitMeasure { get; set; }
        public double TotalPrice { get; set; }
        public bool IsPartOfCombo { get; set; }
    }
}
