/*
 * Carries a favorite order's header fields (sold-to and ship-to codes, purchase order, ship and
 * pay conditions, company, client and source) together with its product lines as an array.
 */
namespace Domain.Models.Orders
{
    public class FavoriteOrderExternalModel
    {
        public string SoldToCode { get; set; }
        public string ShipTo { get; set; }
        public string PurOrder { get; set; }
        public string ShipCond { get; set; }
        public string PayCondition { get; set; }
        public string Company { get; set; }
        public string Client { get; set; }
        public string PayConditionName { get; set; }
        public string UnloadTypeName { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays apart from false.
        /// </summary>
        public bool? IsMobile { get; set; }
        public string DeliveryType { get; set; }
        public FavoriteOrderProductExternalModel[] FavoriteOrderProductExternal { get; set; }
    }
}
