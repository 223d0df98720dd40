/*
 * Wraps the NIT to be verified.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class VerifyNITRequestDTO
    {
        public string Nit { get; set; }
    }
}
