/*
 * Response model wrapping a status pair and a list of price lines, tagged with an integer
 * IdInView.
 */
using System.Collections.Generic;

namespace Domain.Cemento
{
    public class ProductWithPriceResponseModel
    {
        public string Status { get; set; }

        public string StatusMessage { get; set; }

        public List<ProductPriceDataResponseModel> PriceResponseDet { get; set; }

        public int IdInView { get; set; }
    }
}
