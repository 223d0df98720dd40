/*
 * Wraps one token string in a lowercase value property.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class TokenRequestDTO
    {
        public TokenRequestDTO() { }

        public string value { get; set; }
    }
}
