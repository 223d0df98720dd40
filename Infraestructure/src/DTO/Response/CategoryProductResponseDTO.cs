/*
 * Groups the account products that belong to one CategoryProductEnum category in a response.
 */
using Common.Enum;
using Infraestructure.DTO;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response
{
    public class CategoryProductResponseDTO
    {
        public CategoryProductEnum Category { get; set; }
        public List<AccountProductDTO> Products { get; set; }
    }
}
