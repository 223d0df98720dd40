/*
 * Describes one product line of a favorite order: position, code, quantity, unload and negotiation
 * data, and display names.
 */
namespace Domain.Models.Orders
{
    public class FavoriteOrderProductExternalModel
    {
        public string PosNumber { get; set; }
        public string ProductCode { get; set; }
        public double? Quantity { get; set; }
        public string UnloadType { get; set; }
        public string NegotiationType { get; set; }
        public string NegotiationId { get; set; }
        public string ProductName { get; set; }
        public string PresentationName { get; set; }
        public string UnitOfMeasure { get; set; }
        /// <summary>
        /// Has the same type as its owner, so a combo line can nest its detail line inside it.
        /// </summary>
        public FavoriteOrderProductExternalModel ComboDetail { get; set; }
        public bool? IsPartOfCombo { get; set; }
    }
}
