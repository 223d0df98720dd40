/*
 * Root of a Google Geocoding API response, mapped by lowercase keys: the results list and the
 * status string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class GeoCodeGoogleResponseDTO 
    {
        #region Propiedades Publicas
        [JsonProperty("results")]
        public List<GeoCodeResultResponseDTO> Results { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
        #endregion Propiedades Publicas
    }
}
