/*
 * Holds one order product line in flat form: texts, a long delivery date and optional line number
 * and flag.
 */
namespace Domain.Cemento.Models
{
    public class OrderProductModel
    {
        public int? BonificationFlag { get; set; }
        public string CityType { get; set; }
        public long DeliveryDate { get; set; }
        public string Description { get; set; }
        public int? LineNumber { get; set; }
        public string MeasureUnit { get; set; }
        public string Negotiation { get; set; }
        public string NegotiationType { get; set; }
        public string PlantCode { get; set; }
        public string PresentationCode { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// This is an int, while DeliveryProductModel.Quantity is a long, so copying from that
        /// model needs an explicit cast.
        /// </summary>
        public int Quantity { get; set; }
        public string UnloadType { get; set; }
        public bool Expandable { get; set; }

        public OrderProductModel()
        {
        }

    }
}
