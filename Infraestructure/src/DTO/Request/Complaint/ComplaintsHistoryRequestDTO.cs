/*
 * Wraps a complaint-history filter with Page and Skip integers for paging. Both default to 0.
 */
namespace Infraestructure.DTO.Request.Complaint
{
    public class ComplaintsHistoryRequestDTO
    {
        #region Propiedades Publicas
        public ComplaintsHistoryFilterDTO Filter { get; set; }
        public int Page {get;set;}
        public int Skip {get;set;}
        #endregion Propiedades Publicas
    }
}
