/*
 * Geometry part of a geocoding result: the coordinates under location and the precision label
 * under location_type.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class GeoCodeGeometryResponseDTO
    {
        #region Propiedades Publicas
        [JsonProperty("location")]
        public GeoCodeLocationDTO Location { get; set; }

        [JsonProperty("location_type")]
        public string LocationType { get; set; }
        #endregion Propiedades Publicas
    }
}
