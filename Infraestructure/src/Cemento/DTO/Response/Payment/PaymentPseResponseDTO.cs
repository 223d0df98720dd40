/*
 * Returns a PSE return code, a ticket id and an eCollectUrl.
 */
namespace Infraestructure.Cemento.DTO.Response.Payment
{
    public class PaymentPseResponseDTO
    {
        public string ReturnCode { get; set; }

        public string TicketId { get; set; }

        public string eCollectUrl { get; set; }
    }
}
