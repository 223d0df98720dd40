/*
 * Holds one order line. OrderCoordinator groups, prices, dates and splits these lines, and sets
 * the UnloadType field.
 */
using System.Collections.Generic;
using Common.Cemento.Resources;
using Domain.Models.Builder;

namespace Domain.Cemento.Models
{
    public class DeliveryProductModel
    {

        /// <summary>
        /// Public fields, not properties. OrderCoordinator's UnloadType setter writes the unload
        /// code here on lines already in the order.
        /// </summary>
        public string UnloadType;
        public string CityType;

        public int Id { get; set; }

        public string ProductType { get; set; }

        public string NegociationType { get; set; }

        public ProductModel Product { get; set; }

        public PresentationModel Presentation { get; set; }

        public long Quantity { get; set; }

        public long BonusQuantity { get; set; }

        public List<ProductPriceDataResponseModel> ProductPrice { get; set; }

        public DeliveryDateModel DeliveryDate { get; set; }

        public bool Expandable { get; set; }

        /// <summary>
        /// GetProductsGroupPosition merges lines with equal Position and leaves out Position 0.
        /// </summary>
        public int Position { get; set; }

        public bool IsCombo { get; set; }

        public bool? IsWeber { get; set; }

        public int IdInView { get; set; }

    }
}
