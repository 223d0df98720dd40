/*
 * One complaint subject as a numeric id paired with its text.
 */
namespace Infraestructure.DTO.Response.Complaints
{
    public class ComplaintSubjectResponseDTO
    {
        #region Propiedades Publicas
        public int ComplaintSubjectId { get; set; }
        public string Subject { get; set; }
        #endregion Propiedades Publicas
    }
}
