/*
 * Header of a promise-origin reply: client id, ClaimClient, quantity entries and an untyped
 * Observation.
 */
using System.Collections.Generic;
namespace Domain.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginHeaderResponseModel
    {
        public string ClientID { get; set; }
        public string ClaimClient { get; set; }
        public List<PromiseOriginQuantityResponseModel> Quantities { get; set; }
        public object Observation { get; set; }
    }
}
