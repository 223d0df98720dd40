/*
 * Vehicle grouping for one dispatch date. It holds totals for quantity, remaining and surplus
 * amounts, a state flag, a selected-date flag, BolRestriction and BulkRestriction int lists, the
 * product list, and vehicle entries with percentages and quantity bounds.
 */
using System.Collections.Generic;
namespace Domain.Response.MinimumOrder
{
    public class VehicleGroupingResponseModel
    {
        public string DispatchDate { get; set; }
        public double TotalQuantity { get; set; }
        public bool State { get; set; }
        public double TotalRemainingAmount { get; set; }
        public double TotalSurplusAmount { get; set; }
        public List<int> BolRestriction { get; set; }
        public List<int> BulkRestriction { get; set; }
        public List<VehicleGroupingProductResponseModel> ProductList { get; set; }
        public List<VehicleGroupingVehicleResponseModel> VehicleList { get; set; }
        /// <summary>
        /// An untyped list kept next to VehicleList; its elements have no fixed shape here.
        /// </summary>
        public List<object> VehicleListTmp { get; set; }
        public bool IsSelectedDate { get; set; }
    }

    public class VehicleGroupingVehicleResponseModel
    {
        public double Percentage { get; set; }
        public double PercentageStyle { get; set; }
        public double RemainingAmount { get; set; }
        public double SurplusAmount { get; set; }
        /// <summary>
        /// Kept as a string, while MaximumQuantity is a double.
        /// </summary>
        public string MinimumQuantity { get; set; }
        public double MaximumQuantity { get; set; }
        public object VehicleType { get; set; }
        public double PercentageMin { get; set; }
    }
}
