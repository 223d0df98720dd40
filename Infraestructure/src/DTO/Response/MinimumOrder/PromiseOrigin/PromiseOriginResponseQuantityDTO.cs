/*
 * One quantity block of the response header: unit of measure, unload text under the key Discharge,
 * and a list of ton capacities read from CapacidadesTON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginResponseQuantityDTO
    {
        #region public properties

        [JsonProperty("Um")]
        public string MeasureUnit { get; set; }

        [JsonProperty("Discharge")]
        public string Unload { get; set; }

        [JsonProperty("CapacidadesTON")]
        public List<double> CapacityTon { get; set; }

        #endregion
    }
}
