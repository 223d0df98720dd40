/*
 * Request model holding a single client code string and nothing else.
 */
namespace Domain.Cemento
{
    public class ConsultAdvanceRequestModel
    {
        public string ClientCode { get; set; }
    }
}
