/*
 * Asks for a delivery date for one product, quantity and unit between sold-to and ship-to
 * accounts; the matching response type holds IdInView as a string.
 */
namespace Infraestructure.Cemento.DTO.Request
{
    public class ProductForRequestDateDTO
    {
        public string SoldToCode { get; set; }

        public string ShipTo { get; set; }

        public string ProductCode { get; set; }

        public long Quantity { get; set; }

        public string SalesUomCode { get; set; }

        public string ShipCond { get; set; }

        public int IdInView { get; set; }

        public string TypeOfProduct { get; set; }
    }
}
