/*
 * Request payload holding only the client code for an advance query.
 */
namespace Infraestructure.Cemento.DTO.Request.Financial
{
    public class ConsultAdvanceRequestDTO
    {
        public string ClientCode { get; set; }
    }
}
