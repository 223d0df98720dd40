/*
 * Returns a PDF URL with metadata holding the document number and client NIT.
 */
namespace Infraestructure.Cemento.DTO.Response.OrderDetail
{
    public class GetReferalResponseDTO
    {
        public string PdfUrl { get; set; }

        public GetReferalRspMetadataDTO Metadata { get; set; }
    }
}
