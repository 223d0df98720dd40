namespace Infraestructure.Welronexo.DTO.Request.Payment
{
    /// <summary>
    /// Filtro de facturas; las fechas van en formato dd/MM/yyyy y los filtros vacíos van nulos.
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
