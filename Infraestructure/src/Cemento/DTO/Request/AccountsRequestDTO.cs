/*
 * Wraps a NIT for an accounts query, serialized under the key NIT.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class AccountsRequestDTO
    {
        [JsonProperty("NIT")]
        public string Nit { get; set; }
    }
}
