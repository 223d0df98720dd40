/*
 * Mirrors a Google geocoding reply: a status string and a list of results. Each result has a
 * formatted address, place id, types, and a geometry holding a location type and a
 * latitude/longitude pair of doubles.
 */
using System.Collections.Generic;

namespace Domain.Response.AddressAutoManagement
{
    public class GeoCodeGoogleResponseModel
    {
        public List<GeoCodeResultResponseModel> Results { get; set; }
        public string Status { get; set; }
    }

    public class GeoCodeResultResponseModel
    {
        public string FormattedAddress { get; set; }
        public GeoCodeGeometryResponseModel Geometry { get; set; }
        public string PlaceId { get; set; }
        public List<string> Types { get; set; }
    }

    public class GeoCodeGeometryResponseModel
    {
        public LocationModel Location { get; set; }
        public string LocationType { get; set; }
    }

    public class LocationModel
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

}
