/*
 * Vehicle entry of transport info bound to camelCase JSON keys: plate, trailer, empty weight,
 * capacity, status, configuration code, delivery confirmation and tracking company code.
 */
using Infraestructure.DTO.Response;
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.Schedule
{
    public class VehicleInfoDTO
    {
        [JsonProperty("plate")]
        public string Plate { get; set; }
        [JsonProperty("trailerId")]
        public string TrailerId { get; set; }
        /// <summary>
        /// EmptyWeight and Capacity are strings and need parsing before numeric use, since only
        /// Status is an int.
        /// </summary>
        [JsonProperty("emptyWeight")]
        public string EmptyWeight { get; set; }
        [JsonProperty("capacity")]
        public string Capacity { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }
        [JsonProperty("configurationCode")]
        public string ConfigurationCode { get; set; }
        [JsonProperty("deliveryConfirm")]
        public string DeliveryConfirm { get; set; }
        [JsonProperty("trackingCompanyCode")]
        public string TrackingCompanyCode { get; set; }
    }
}
