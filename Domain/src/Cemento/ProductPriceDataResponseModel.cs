/*
 * Price line for one product, with an optional nested ProductOfCombo line whose amounts the five
 * WithCombo methods add onto this line's own values.
 */
namespace Domain.Cemento
{
    public class ProductPriceDataResponseModel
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
        /// May be null; each WithCombo method then returns this line's own value alone.
        /// </summary>
        public ProductPriceDataResponseModel ProductOfCombo { get; set; }

        /// <summary>
        /// Adds the nested value only when it is above zero: DownloadPrice 10 with a nested
        /// DownloadPrice 4 gives 14, while a nested 0 or -2 leaves 10.
        /// </summary>
        public double DownloadWithCombo()
        {
            if(ProductOfCombo != null)
            {
                if(ProductOfCombo.DownloadPrice > 0)
                    return DownloadPrice + ProductOfCombo.DownloadPrice;
            }
            return DownloadPrice;
        }
        /// <summary>
        /// Same positive-only rule for SubTotal, so a negative nested SubTotal is ignored rather
        /// than subtracted.
        /// </summary>
        public double SubtotalWithCombo()
        {
            if (ProductOfCombo != null)
            {
                if (ProductOfCombo.SubTotal > 0)
                    return SubTotal + ProductOfCombo.SubTotal;
            }
            return SubTotal;
        }
        public double IvaWithCombo()
        {
            if (ProductOfCombo != null)
            {
                if (ProductOfCombo.Iva > 0)
                    return Iva + ProductOfCombo.Iva;
            }
            return Iva;
        }
        /// <summary>
        /// Sums the Flete fields under the same positive-only rule.
        /// </summary>
        public double FreightWithCombo()
        {
            if (ProductOfCombo != null)
            {
                if (ProductOfCombo.Flete > 0)
                    return Flete + ProductOfCombo.Flete;
            }
            return Flete;
        }
        /// <summary>
        /// Adds only the nested line's own TotalPrice; a ProductOfCombo inside the nested line is
        /// not followed.
        /// </summary>
        public double TotalWithCombo()
        {
            if (ProductOfCombo != null)
            {
                if (ProductOfCombo.TotalPrice > 0)
                    return TotalPrice + ProductOfCombo.TotalPrice;
            }
            return TotalPrice;
        }
    }
}
