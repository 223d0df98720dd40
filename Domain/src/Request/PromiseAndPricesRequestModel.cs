/*
 * Groups promise-and-price product lines under a single order number.
 */
using System.Collections.Generic;

namespace Domain.Request
{
    public class PromiseAndPricesRequestModel
    {
        public List<PromiseAndPriceDetailsRequestModel> Details { get; set; }
        public string NumberOrder { get; set; }
    }
}
