/*
 * Transport info for a petitioner, a receiver and a society, read from camelCase keys, that lists
 * vehicles and drivers as VehicleInfoDTO and DriverInfoDTO entries.
 */
using Infraestructure.DTO.Response;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.Schedule
{
    public class TransportInfoResponseDTO
    {
        [JsonProperty("petitionerCode")]
        public string PetitionerCode { get; set; }
        [JsonProperty("receiverCode")]
        public string ReceiverCode { get; set; }
        [JsonProperty("societyId")]
        public string SocietyId { get; set; }
        [JsonProperty("vehicles")]
        public List<VehicleInfoDTO> Vehicles { get; set; }
        [JsonProperty("drivers")]
        public List<DriverInfoDTO> Drivers { get; set; }
    }
}
