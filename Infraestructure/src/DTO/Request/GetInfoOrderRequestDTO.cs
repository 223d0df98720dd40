/*
 * Order lookup criteria: order number, Nit, address and two date ranges. All are held as strings,
 * so the date format is left to the caller.
 */
namespace Infraestructure.DTO.Request
{
    public class GetInfoOrderRequestDTO
    {
        #region Propiedades Publicas
        public string StartDeliveryDate { get; set; }
        public string FinalDeliveryDate {get;set;}
        public string FinishDate { get; set; }
        public string StartDate { get; set; }
        public string OrderNumber { get; set; }
        public string Nit { get; set; }
        public string Address { get; set; }
        #endregion Propiedades Publicas
    }
}
