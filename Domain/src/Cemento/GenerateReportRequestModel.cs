/*
 * Request model holding one client code string and nothing else.
 */
namespace Domain.Cemento
{
    public class GenerateReportRequestModel
    {
        public string ClientCode { get; set; }
    }
}
