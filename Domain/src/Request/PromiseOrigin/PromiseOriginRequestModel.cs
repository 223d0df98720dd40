/*
 * Pairs one PromiseOriginHeaderModel with its list of PromiseOriginDetailModel lines to form a
 * single request.
 */
using System.Collections.Generic;
namespace Domain.Request.PromiseOrigin
{
    public class PromiseOriginRequestModel
    {
        public PromiseOriginHeaderModel Header { get; set; }
        public List<PromiseOriginDetailModel> Details { get; set; }
    }
}
