/*
 * Top-level promise-origin request body: a header under the key Cabecera and product lines under
 * Detalles.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginRequestDTO
    {
        #region public properties

        [JsonProperty("Cabecera")]
        public PromiseOriginHeaderDTO Header { get; set; }

        [JsonProperty("Detalles")]
        public List<PromiseOriginDetailDTO> Details { get; set; }

        #endregion
    }
}
