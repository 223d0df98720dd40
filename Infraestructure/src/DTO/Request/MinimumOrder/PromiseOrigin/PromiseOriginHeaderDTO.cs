/*
 * Header of a promise-origin request, serialized under Spanish JSON keys. OrderDate and
 * CreationHour are strings, so their format is set by the caller.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin
{
    public class PromiseOriginHeaderDTO
    {
        #region public properties

        [JsonProperty("Fechaorden")]
        public string OrderDate { get; set; }

        [JsonProperty("HoraCreacion")]
        public string CreationHour { get; set; }

        [JsonProperty("IdCliente")]
        public string ClientID { get; set; }

        [JsonProperty("IdCondExpedicion")]
        public string ShipConditionID { get; set; }

        /// <summary>
        /// DeliveryType is written to the key Incoterms.
        /// </summary>
        [JsonProperty("Incoterms")]
        public string DeliveryType { get; set; }

        #endregion
    }
}
