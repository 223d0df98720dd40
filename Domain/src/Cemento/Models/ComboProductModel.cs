/*
 * Holds combo data as plain text. Every value, including the dates, quantities, discount and their
 * Specified companions, is a string, and this class does no parsing or checking.
 */
namespace Domain.Cemento.Models
{
    public class ComboProductModel
    {
        public ComboProductModel()
        {
        }

        public string ArsoComboId { get; set; }
        public string ComboName { get; set; }
        public string ComboDesc { get; set; }
        public string BaseProductId { get; set; }
        public string BaseProductCode { get; set; }
        public string BaseProductDesc { get; set; }
        public string BonusProductId { get; set; }
        public string BonusProductCode { get; set; }
        public string BonusProductDesc { get; set; }
        public string BonusType { get; set; }
        public string ControlType { get; set; }
        public string DueStartDate { get; set; }
        public string DueStartDateSpecified { get; set; }
        public string DueEndDate { get; set; }
        public string DueEndDateSpecified { get; set; }
        public string MinCutQuantity { get; set; }
        public string MinCutQuantitySpecified { get; set; }
        public string MaxCutQuantity { get; set; }
        public string MaxCutQuantitySpecified { get; set; }
        public string BonusQuantity { get; set; }
        public string BonusQuantitySpecified { get; set; }
        public string DiscountValue { get; set; }
        public string DiscountValueSpecified { get; set; }
    }
}
