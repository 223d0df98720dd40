/*
 * One line of a promise-origin response, mapped from Spanish keys. NumPosicion is read as an int
 * and FeEntrega is parsed into a DateTime.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginResponseDetailDTO
    {
        #region public properties

        [JsonProperty("NumPosicion")]
        public int PositionNum { get; set; }

        [JsonProperty("IdCentro")]
        public string CenterID { get; set; }

        [JsonProperty("IdGrupoMaterial3")]
        public string MaterialGroupID { get; set; }

        [JsonProperty("GrupoMaterial3")]
        public string MaterialGroup { get; set; }

        [JsonProperty("FeEntrega")]
        public DateTime DeliveryDate { get; set; }

        /// <summary>
        /// Observation is typed object, so Json.NET keeps whatever token the payload holds, such as
        /// a string or a JObject.
        /// </summary>
        [JsonProperty("Observacion")]
        public object Observation { get; set; }

        #endregion
    }
}
