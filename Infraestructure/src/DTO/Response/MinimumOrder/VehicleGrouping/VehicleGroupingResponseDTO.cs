/*
 * Result of grouping products into vehicles for a dispatch date: totals, a State flag, the
 * restriction lists, the product lines and the vehicle entries.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping
{
    public class VehicleGroupingResponseDTO
    {
        #region public properties

        public string DispatchDate { get; set; }

        public double TotalQuantity { get; set; }

        public bool State { get; set; }

        public double TotalRemainingAmount { get; set; }

        public double TotalSurplusAmount { get; set; }

        public List<double> BolRestriction { get; set; }

        public List<double> BulkRestriction { get; set; }

        public List<VehicleGroupingProductResponseDTO> ProductList { get; set; }

        public List<VehicleGroupingVehicleResponseDTO> VehicleList { get; set; }

        /// <summary>
        /// VehicleListTmp holds untyped items, so on deserialization its elements come back as
        /// Json.NET tokens such as JObject.
        /// </summary>
        public List<object> VehicleListTmp { get; set; }

        #endregion
    }
}
