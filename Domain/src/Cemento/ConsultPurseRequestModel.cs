/*
 * Request model pairing a client code with a Nit, both as strings.
 */
namespace Domain.Cemento
{
    public class ConsultPurseRequestModel
    {
        public string ClientCode { get; set; }
        
        public string Nit { get; set; }
    }
}
