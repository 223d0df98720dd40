/*
 * Response model pairing a Nit with a Name, both strings.
 */
namespace Domain.Cemento
{
    public class VerifyNITResponseModel
    {
        public string Nit { get; set; }

        public string Name { get; set; }
    }
}
