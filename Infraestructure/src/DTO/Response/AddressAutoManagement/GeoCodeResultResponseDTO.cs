/*
 * One geocoding match: formatted address, geometry, place id and the types list, each bound by
 * JsonProperty to the snake_case keys of the response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class GeoCodeResultResponseDTO
    {
        #region Propiedades Publicas
        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public GeoCodeGeometryResponseDTO Geometry { get; set; }

        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        [JsonProperty("types")]
        public List<string> Types { get; set; }
        #endregion Propiedades Publicas
    }
}
