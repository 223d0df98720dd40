/*
 * One product in a vehicle grouping: code, name, order date, type, presentation and description.
 * Quantity, weight, gross weight and Multiple are doubles.
 */
namespace Domain.Response.MinimumOrder
{
    public class VehicleGroupingProductResponseModel
    {
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string OrderDate { get; set; }
        public double Quantity { get; set; }
        public string ProductType { get; set; }
        public string Presentation { get; set; }
        public string Description { get; set; }
        public double Weight { get; set; }
        public double GrossWeight { get; set; }
        public double Multiple { get; set; }
    }
}
