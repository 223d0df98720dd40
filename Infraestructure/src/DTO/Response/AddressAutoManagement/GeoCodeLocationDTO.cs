/*
 * Coordinates of a geocoding result, read from the short keys lat and lng into doubles.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class GeoCodeLocationDTO
    {
        #region Propiedades Publicas
        [JsonProperty("lat")]
        public double Latitude { get; set; }
        
        [JsonProperty("lng")]
        public double Longitude { get; set; }
        #endregion Propiedades Publicas
    }
}
