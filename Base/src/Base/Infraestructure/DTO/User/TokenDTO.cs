/*
 * Wraps a single token string, with no JSON name attribute applied.
 */
using Newtonsoft.Json;

namespace Base.Infraestructure.DTO.User
{
    public class TokenDTO
    {
        public string Token { get; set; }
    }
}
