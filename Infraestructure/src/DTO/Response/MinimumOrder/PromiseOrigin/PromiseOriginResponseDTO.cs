/*
 * Response body for a promise-origin query. Header is read from the key Cebecera and Details from
 * Detalles.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginResponseDTO
    {
        #region public properties

        [JsonProperty("Cebecera")]
        public PromiseOriginResponseHeaderDTO Header { get; set; }

        [JsonProperty("Detalles")]
        public List<PromiseOriginResponseDetailDTO> Details { get; set; }

        #endregion
    }
}
