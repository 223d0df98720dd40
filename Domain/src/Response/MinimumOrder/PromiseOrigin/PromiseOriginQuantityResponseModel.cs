/*
 * A quantity entry by measure unit and Unload, with a list of ton capacities as doubles.
 */
using System.Collections.Generic;
namespace Domain.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginQuantityResponseModel
    {
        public string MeasureUnit { get; set; }
        public string Unload { get; set; }
        public List<double> CapacityTon { get; set; }
    }
}
