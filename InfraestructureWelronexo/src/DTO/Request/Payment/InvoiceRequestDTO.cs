namespace Infraestructure.Welronexo.DTO.Request.Payment
{
    /// <summary>
    /// Invoice filter; dates go as dd/MM/yyyy and empty filters go as null.
    /// </summary>
    public class InvoiceRequestDTO
    {
        public string Nit { get; set; }
        public string CustomerCode { get; set; }
        public string JobCode { get; set; }
        public string EmisionFromDate { get; set; }
        public string EmisionUntilDate { get; set; }
        public string ExpirationFromDate { get; set; }
        public string ExpirationUntilDate { get; set; }
        public string BillNumber { get; set; }
    }

    public class InvoicePDFRequestDTO
    {
        public string NroFactura { get; set; }
    }
}
