/*
 * One line of a promise-origin reply: position, center, material group id and name, delivery date,
 * and an untyped Observation.
 */
using System;
namespace Domain.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginDetailResponseModel
    {
        public int PositionNum { get; set; }
        public string CenterID { get; set; }
        public string MaterialGroupID { get; set; }
        public string MaterialGroup { get; set; }
        public DateTime DeliveryDate { get; set; }
        public object Observation { get; set; }
    }
}
