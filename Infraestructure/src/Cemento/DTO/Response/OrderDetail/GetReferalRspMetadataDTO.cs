/*
 * Holds the document number and client NIT attached to the PDF response.
 */
namespace Infraestructure.Cemento.DTO.Response.OrderDetail
{
    public class GetReferalRspMetadataDTO
    {
        public string DocumentoNumero { get; set; }

        public string NitCliente { get; set; }
    }
}
