/*
 * Filters an invoice search by NIT, client code, bill number, and emission and expiration date
 * ranges, all held as strings rather than dates.
 */
namespace Infraestructure.Cemento.DTO.Request.Payment
{
    public class InvoiceRequestDTO
    {
        public string Nit { get; set; }

        public string ClientCode { get; set; }

        public string EmisionFromDate { get; set; }

        public string EmisionUntilDate { get; set; }

        public string ExpirationFromDate { get; set; }

        public string ExpirationUntilDate { get; set; }

        public string BillNumber { get; set; }
    }
}
