/*
 * Request payload pairing a client code with a Nit value for a purse query.
 */
namespace Infraestructure.Cemento.DTO.Request.Financial
{
    public class ConsultPurseRequestDTO
    {
        public string ClientCode { get; set; }
        public string Nit { get; set; }
    }
}
