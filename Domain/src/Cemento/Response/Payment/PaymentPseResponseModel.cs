/*
 * PSE payment reply: return code, ticket id and the eCollectUrl value.
 */
namespace Domain.Cemento.Response.Payment
{
    public class PaymentPseResponseModel
    {
        public string ReturnCode { get; set; }
        public string TicketId { get; set; }
        public string eCollectUrl { get; set; }
    }
}
