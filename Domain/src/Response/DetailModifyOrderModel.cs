/*
 * Carries one modified order line as returned with a modify-order result: position, material,
 * quantity, amounts and currency, with boolean flags paired to the delivery date and import
 * values.
 */
namespace Domain.Response
{
    public class DetailModifyOrderModel
    {
        public string PositionNumber { get; set; }
        public string MaterialCode { get; set; }
        public string TextPos { get; set; }
        public string UMSell { get; set; }

        public string DeliveryDate { get; set; }
        public bool DelivDateSpecified { get; set; }
        public double TotalQuantity { get; set; }
        public string IdDownloadType { get; set; }
        public double Import { get; set; }
        public bool SpecifiedImport { get; set; }
        public string IdCurrency { get; set; }
        public double NewValueLine { get; set; }
        public string ProductHash { get; set; }
    }
}
