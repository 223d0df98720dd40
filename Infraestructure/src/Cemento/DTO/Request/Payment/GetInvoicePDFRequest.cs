/*
 * Internal class, by default, holding an invoice number for an invoice PDF request.
 */
namespace Infraestructure.Cemento.DTO.Request.Payment
{
    class GetInvoicePDFRequest
    {
        public string NroFactura { get; set; }
    }
}
