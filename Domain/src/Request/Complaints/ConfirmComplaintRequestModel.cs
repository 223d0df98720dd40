/*
 * Carries a new complaint's client, origin and subject ids, its detail text and contact email and
 * phone.
 */
namespace Domain.Request.Complaints
{
    public class ConfirmComplaintRequestModel
    {
        public string ClientId { get; set; }
        public int ComplaintOriginId { get; set; }
        public int ComplaintSubjectId { get; set; }
        public string Detail { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
    }
}
