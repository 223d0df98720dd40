/*
 * Stores a price line in "ProductPrice". Unlike ProductPriceDTO, its Quantity and UnitValue are
 * doubles, so fractional values are kept.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
	[Table("ProductPrice")]
    public class ProductPriceEntity
    {
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

        public string BonificationFlag { get; set; }
        public string ProductCode { get; set; }
        public double Quantity { get; set; }
        public string TaxFlag { get; set; }
        public double UnitUnloadValue { get; set; }
        public double UnitValue { get; set; }
        public double UnitValueWithIVA { get; set; }
		public int DeliveryProductId { get; set; }
    }
}
