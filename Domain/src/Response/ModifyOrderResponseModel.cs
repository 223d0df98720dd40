/*
 * Carries the result of modifying an order: order number, error text, net worth and tax each with
 * a boolean flag, new total and changed lines.
 */
using System.Collections.Generic;

namespace Domain.Response
{
    public class ModifyOrderResponseModel
    {
        public string SoNumber { get; set; }
        public string ErrorMessage { get; set; }
        public double NetWorth { get; set; }
        public bool SpecifiedNetWorth { get; set; }
        public double Tax { get; set; }
        public bool SpecifiedTax { get; set; }
        public double NewValueTotal { get; set; }
        public List<DetailModifyOrderModel> Details { get; set; }
    }
}
