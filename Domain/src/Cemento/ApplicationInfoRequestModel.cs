/*
 * Carries one application identifier string as a request body.
 */
namespace Domain.Cemento
{
    public class ApplicationInfoRequestModel
    {
        public string ApplicationIdentifier { get; set; }
    }
}
