/*
 * Driver entry of transport info that binds the camelCase JSON keys ucrCode, driverId, driverName
 * and status, with status as an integer.
 */
using Infraestructure.DTO.Response;
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.Schedule
{
    public class DriverInfoDTO
    {
        [JsonProperty("ucrCode")]
        public string UcrCode { get; set; }
        [JsonProperty("driverId")]
        public string DriverId { get; set; }
        [JsonProperty("driverName")]
        public string DriverName { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }
    }
}
