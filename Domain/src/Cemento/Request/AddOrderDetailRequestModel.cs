using System;

namespace Domain.Cemento.Request
{
    /// <summary>
    /// One order line; the quantity is in the unit named by SalesUomCode.
    /// </summary>
    public class AddOrderDetailRequestModel
    {
        public string PosNumber { get; set; }
        // Código del Producto
        public string ProductCode { get; set; }
        //Código la unidad que se vende del producto que se esté pasando
        public string SalesUomCode { get; set; }
        public string  CityType { get; set; }
        public string PlantCode { get; set; }

        public double Quantity { get; set; }

        public DateTime DeliveryDate { get; set; }
        public string UnloadType { get; set; }

        //It can be with quotation (code), free quotation (code)
        public string NegotiationType { get; set; }
        //Code of negotiation
        public string NegotiationId { get; set; }

        /// <summary>
        /// A text flag, not a bool, so its values are kept as strings.
        /// </summary>
        public string BonificationFlag { get; set; }

        public string ProductName { get; set; }
        public string PresentationName { get; set; }
        public string UnitMeasure { get; set; }

        public double TotalPrice { get; set; }

        /// <summary>
        /// Has no members, so it carries no combo data.
        /// </summary>
        public ComboDetailRequestModel ComboDetail { get; set; }

        /// <summary>
        /// Marks a line that belongs to a combo.
        /// </summary>
        public Boolean IsPartOfCombo { get; set; }

    }
}
