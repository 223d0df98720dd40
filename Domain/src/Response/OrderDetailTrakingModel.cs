/*
 * Holds delivery tracking quantities for one order position, such as programmed, dispatched,
 * loading, delivered, cancelled and pending amounts, plus an edit flag; every value is stored as
 * set.
 */
namespace Domain.Response
{
    public class OrderDetailTrakingModel
    {
        public string OrderNumber { get; set; }
        public int OrderPosition { get; set; }
        public double Detour { get; set; }
        public double Return { get; set; }
        public double Programmed { get; set; }
        public double Dispatched { get; set; }
        public double Loading { get; set; }
        public double Delivered { get; set; }
        public double Cancelled { get; set; }
        public double Pending { get; set; }
        public double PendingTotal { get; set; }
        public double Scheduled { get; set; }
        public bool IsEdit { get; set; }
    }
}
