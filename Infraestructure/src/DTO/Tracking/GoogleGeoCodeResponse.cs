/*
 * Maps a routing JSON reply with lowercase keys into a status string and a list of routes. Each
 * route holds legs and an overview polyline whose points string is kept encoded as received. Each
 * leg gives its distance and duration, both as display text and as an integer value.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Infraestructure.DTO.Tracking
{
    public class GoogleGeoCodeResponse
    {
        /// <summary>
        /// Stays null when the reply has no routes key, so check Status and null before indexing.
        /// </summary>
        [JsonProperty("routes")]
        public List<Route> Routes { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }

    public class Route
    {
        [JsonProperty("legs")]
        public List<Leg> Legs { get; set; }

        [JsonProperty("overview_polyline")]
        public OverviewPolyline OverviewPolyline { get; set; }
    }

    public class OverviewPolyline
    {
        [JsonProperty("points")]
        public string Points { get; set; }
    }

    public class Leg
    {
        [JsonProperty("distance")]
        public Distance Distance { get; set; }

        [JsonProperty("duration")]
        public Duration Duration { get; set; }
    }

    public class Distance
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }
    }

    public class Duration
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }
    }
}
