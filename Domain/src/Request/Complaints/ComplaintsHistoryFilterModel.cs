/*
 * Filters complaint history by account, client, origin and complaint id, and by a date range held
 * as strings.
 */
namespace Domain.Request.Complaints
{
    public class ComplaintsHistoryFilterModel
    {
        public string AccountId { get; set; }
        public string ClientId { get; set; }
        public int ComplaintOriginId { get; set; }
        public string ComplaintId { get; set; }
        public string EndDate { get; set; }
        public string StartDate { get; set; }
    }
}
