/*
 * Filters for complementary order queries: Nit, order number, client, a date range as strings,
 * plant and ship-to code. It also has boolean switches, all false by default, for withdraw-bag
 * orders, tracking, ungrouped lines, pending quantities, combo validation and cancelled orders.
 */
namespace Domain.Request.Schedule
{
    public class OrderComplementaryRequestModel
    {
        public string Nit { get; set; }
        public string OrderNumber { get; set; }
        public string ClientCode { get; set; }
        public string InitDate { get; set; }
        public string FinalDate { get; set; }
        public string IdPlant { get; set; }
        public string ShipToCode { get; set; }
        public bool OnlyAllowWithDrawBagOrders { get; set; }
        public bool HasTrakingAllOrders { get; set; }
        public bool UnGroupedLines { get; set; }
        public bool HasPendingQuantities { get; set; }
        public bool ValidateCombo { get; set; }
        public bool IncludeCancelledOrders { get; set; }

    }
}
