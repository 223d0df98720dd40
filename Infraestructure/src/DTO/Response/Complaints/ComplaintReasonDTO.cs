/*
 * Full description of a complaint reason: id, reason and subject text, category, product, product
 * type, Nivel and element labels, and a notification list kept as a single string.
 */
namespace Infraestructure.DTO.Response.Complaints
{
    public class ComplaintReasonDTO
    {
        #region Propiedades Publicas
        public int ComplaintReasonId { get; set; }
        public string Reason { get; set; }
        public string Subject { get; set; }
        public string Category { get; set; }
        public string Product { get; set; }
        public string ProductType { get; set; }
        public string Nivel { get; set; }
        public string Element { get; set; }
        public string ComplaintNotificationList { get; set; }
        #endregion Propiedades Publicas
    }
}
