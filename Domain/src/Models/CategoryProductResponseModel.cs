/*
 * Groups a list of product models under a single product category value.
 */
using Common.Enum;
using Domain.Cemento.Models;
using System.Collections.Generic;

namespace Domain.Models
{
    public class CategoryProductResponseModel
    {
        public CategoryProductEnum Category { get; set; }
        public List<ProductModel> Products { get; set; }
    }
}
