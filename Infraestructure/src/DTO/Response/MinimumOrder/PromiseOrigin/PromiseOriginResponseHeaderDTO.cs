/*
 * Header of a promise-origin response: the client id, ClaimClient read from ClienteRetira, the
 * quantity blocks under Cantidades, and an untyped Observation.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginResponseHeaderDTO
    {
        #region public properties

        [JsonProperty("IdCliente")]
        public string ClientID { get; set; }

        [JsonProperty("ClienteRetira")]
        public string ClaimClient { get; set; }

        [JsonProperty("Cantidades")]
        public List<PromiseOriginResponseQuantityDTO> Quantities { get; set; }

        [JsonProperty("Observacion")]
        public object Observation { get; set; }

        #endregion
    }
}
