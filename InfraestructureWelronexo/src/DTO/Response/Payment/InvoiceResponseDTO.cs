using System;

namespace Infraestructure.Welronexo.DTO.Response.Payment
{
    public class InvoiceResponseDTO
    {
        public string BillNumber { get; set; }
        public string BillNumberSAP { get; set; }
        public string Nit { get; set; }
        public string CustomerCode { get; set; }
        public string JobCode { get; set; }
        public DateTime? EmisionDate { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public double Value { get; set; }
        public double AccountPorcIva { get; set; }
        public string PdfLink { get; set; }
    }
}
