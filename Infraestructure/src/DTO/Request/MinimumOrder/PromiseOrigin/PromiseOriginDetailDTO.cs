/*
 * One product line of a promise-origin request. JsonProperty maps TotalQuantity, MaterialCode,
 * PositionNumber and UnitMeasure to the keys CantidadTotal, CodMaterial, NumPosicion and UMVenta.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginDetailDTO
    {
        #region public properties

        [JsonProperty("CantidadTotal")]
        public int TotalQuantity { get; set; }

        [JsonProperty("CodMaterial")]
        public string MaterialCode { get; set; }

        /// <summary>
        /// PositionNumber is a string here, while the response detail reads NumPosicion as an int.
        /// </summary>
        [JsonProperty("NumPosicion")]
        public string PositionNumber { get; set; }

        [JsonProperty("UMVenta")]
        public string UnitMeasure { get; set; }

        [JsonProperty("Description")]
        public string Description { get; set; }

        [JsonProperty("Presentation")]
        public string Presentation { get; set; }

        #endregion
    }
}
