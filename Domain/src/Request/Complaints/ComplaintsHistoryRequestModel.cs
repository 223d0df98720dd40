/*
 * Wraps a complaint history filter with Page and Skip paging values.
 */
namespace Domain.Request.Complaints
{
    public class ComplaintsHistoryRequestModel
    {
        public ComplaintsHistoryFilterModel Filter { get; set; }
        public int Page { get; set; }
        public int Skip { get; set; }
    }
}
