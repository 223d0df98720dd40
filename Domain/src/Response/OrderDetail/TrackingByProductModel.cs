/*
 * One dispatch of a product in order tracking. It holds a count, office date and hour as strings,
 * remission, vehicle plate, integer tracking state, order number, a GPS flag and the agent.
 */
namespace Domain.Response.OrderDetail
{
    public class TrackingByProductModel
    {
        public double ProductCount { get; set; }
        public string OfficeDate { get; set; }
        public string OfficeHour { get; set; }
        public string Remission { get; set; }
        public string PlateVehicle { get; set; }
        public int TrackingState { get; set; }
        public string OrderNumber { get; set; }
        public bool IsGps { get; set; }
        public string Agent { get; set; }
    }
}
