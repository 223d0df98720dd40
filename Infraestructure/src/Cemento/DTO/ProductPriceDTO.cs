/*
 * Holds one product's price line: quantity, tax and bonification flags, unit value, unit value
 * with IVA and unit unload value.
 */
namespace Infraestructure.Cemento.DTO
{
    public class ProductPriceDTO
    {
        public string BonificationFlag { get; set; }
        public string ProductCode { get; set; }
        public int Quantity { get; set; }
        public string TaxFlag { get; set; }
        public double UnitUnloadValue { get; set; }
        public int UnitValue { get; set; }
        public double UnitValueWithIVA { get; set; }
    }
}
