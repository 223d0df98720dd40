/*
 * Holds a quantity, a numeric presentation code, a measure text and a DeliveryType.
 */
using Common.Cemento.Enum;

namespace Domain.Cemento.Models
{
    public class PresentationWithQuantityModel
    {
        public PresentationWithQuantityModel()
        {
        }
        public long Quantity { get; set; }

        /// <summary>
        /// Unlike PresentationModel.codigo, which is compared as an identifier elsewhere, this code
        /// is stored as a long.
        /// </summary>
        public long Code { get; set; }

        public string Measure { get; set; }

        public DeliveryType ShippontCond { get; set; }
    }
}
