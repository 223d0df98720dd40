/*
 * One vehicle in a grouping result: fill percentages, remaining and surplus amounts, minimum and
 * maximum quantity, and an untyped vehicle type.
 */
namespace Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping
{
    public class VehicleGroupingVehicleResponseDTO
    {
        #region public properties

        public double Percentage { get; set; }

        public double PercentageStyle { get; set; }

        public double RemainingAmount { get; set; }

        public double SurplusAmount { get; set; }

        /// <summary>
        /// MinimumQuantity is a string while MaximumQuantity is a double.
        /// </summary>
        public string MinimumQuantity { get; set; }

        public double MaximumQuantity { get; set; }

        public object VehicleType { get; set; }

        public double PercentageMin { get; set; }

        #endregion
    }
}
