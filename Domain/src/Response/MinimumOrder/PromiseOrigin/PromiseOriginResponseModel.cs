/*
 * Top of a promise-origin reply, pairing one header with its detail lines.
 */
using System.Collections.Generic;
namespace Domain.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginResponseModel
    {
        public PromiseOriginHeaderResponseModel Header { get; set; }
        public List<PromiseOriginDetailResponseModel> Details { get; set; }
    }
}
