/*
 * Flat description of a combo with a base product and a bonus product, each given by id, code and
 * description. It also carries bonus and control types, a due date window, cut quantity limits, a
 * bonus quantity and a discount. Every field is held as a string, including dates, quantities and
 * the Specified markers, so callers must parse any value they compute with.
 */
namespace Infraestructure.DTO
{
    public class ComboProductDTO
    {
        /// <summary>
        /// The empty constructor leaves every property null.
        /// </summary>
        public ComboProductDTO()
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
