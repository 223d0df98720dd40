/*
 * Internal type with the same single invoice-number property as GetInvoicePDFRequest.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request.Payment
{
    internal class GetInvoicePDFRequestDTO
    {
        public string NroFactura { get; set; }
    }
}
