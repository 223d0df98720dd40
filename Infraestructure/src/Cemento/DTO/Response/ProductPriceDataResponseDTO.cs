/*
 * Gives the computed price of one product: unit and unloading values, tax and bonus flags,
 * quantity, subtotal, VAT, total, download price and freight.
 */
namespace Infraestructure.Cemento.DTO.Response
{
    public class ProductPriceDataResponseDTO
    {
        public string ProductCode { get; set; }

        public double UnitValue { get; set; }

        public double UnitUnloadValue { get; set; }

        public string TaxFlag { get; set; }

        public double Quantity { get; set; }

        public string BonificationFlag { get; set; }

        public double SubTotal { get; set; }

        public double Iva { get; set; }

        public double TotalPrice { get; set; }

        public double DownloadPrice { get; set; }

        public double Flete { get; set; }

        /// <summary>
        /// Same type nested, so a combo product can carry its component's price, much like
        /// ComboDetail in AddOrderDetailRequestDTO.
        /// </summary>
        public ProductPriceDataResponseDTO ProductOfCombo { get; set; }
    }
}
