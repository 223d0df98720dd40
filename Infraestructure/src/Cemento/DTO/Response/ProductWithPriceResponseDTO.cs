/*
 * Wraps a pricing status and message with the priced product lines for the item marked by
 * IdInView.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Response
{
    public class ProductWithPriceResponseDTO
    {
        public string Status { get; set; }

        public string StatusMessage { get; set; }

        public List<ProductPriceDataResponseDTO> PriceResponseDet { get; set; }

        public int IdInView { get; set; }
    }
}
