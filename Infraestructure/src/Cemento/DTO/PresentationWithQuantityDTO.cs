/*
 * Names a presentation by numeric code, with quantity, measure and delivery type.
 */
using Common.Cemento.Enum;

namespace Infraestructure.Cemento.DTO
{
    public class PresentationWithQuantityDTO
    {
        public int Quantity { get; set; }
		public long Code { get; set; }
		public string Measure { get; set; }
		public DeliveryType ShippontCond { get; set; }
    }
}
