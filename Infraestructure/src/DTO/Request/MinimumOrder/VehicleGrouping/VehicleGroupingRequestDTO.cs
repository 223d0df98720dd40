/*
 * Input for grouping products into vehicles: the product lines plus two lists of doubles,
 * BolRestriction and BulkRestriction, which the response type also carries. isNewOrder defaults to
 * false.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping
{
    public class VehicleGroupingRequestDTO
    {
        #region public properties

        public List<VehicleGroupingProductRequestDTO> ProductList { get; set; }

        public List<double> BolRestriction { get; set; }

        public List<double> BulkRestriction { get; set; }

        public bool isNewOrder { get; set; }

        #endregion
    }
}
