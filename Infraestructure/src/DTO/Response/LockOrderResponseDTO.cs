/*
 * Lock order result whose order number, status and description bind to the JSON keys numeroPedido,
 * estado and descripcion.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response
{
    public class LockOrderResponseDTO
    {
        [JsonProperty("numeroPedido")]
        public string OrderNumber { get; set; }
        [JsonProperty("estado")]
        public string Status { get; set; }
        [JsonProperty("descripcion")]
        public string Description { get; set; }
    }
}
