/*
 * Carries the data to register a complaint: client, origin and subject identifiers, free-text
 * detail, and a contact email and phone.
 */
namespace Infraestructure.DTO.Request.Complaint
{
    public class ConfirmComplaintRequestDTO
    {
        #region Propiedades Publicas
        public string ClientId { get; set; }
        public int ComplaintOriginId { get; set; }
        public int ComplaintSubjectId { get; set; }
        public string Detail { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        #endregion Propiedades Publicas
    }
}
