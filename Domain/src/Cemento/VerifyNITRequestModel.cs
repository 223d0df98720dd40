/*
 * Request model holding a single Nit string.
 */
namespace Domain.Cemento
{
    public class VerifyNITRequestModel
    {
        public string Nit { get; set; }
    }
}
