/*
 * Describes a complaint reason and its classification: subject, category, product, Nivel, element
 * and product type, plus a notification list kept in one string.
 */
namespace Domain.Response.Complaints
{
    public class ComplaintReasonModel
    {
        public int ComplaintReasonId { get; set; }
        public string Reason { get; set; }
        public string Subject { get; set; }
        public string Category { get; set; }
        public string Product { get; set; }
        public string Nivel { get; set; }
        public string Element { get; set; }
        public string ProductType { get; set; }
        public string ComplaintNotificationList { get; set; }
    }
}
