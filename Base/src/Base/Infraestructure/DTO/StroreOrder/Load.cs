/*
 * Carries one load entry that Newtonsoft.Json maps from camelCase keys such as mixerCode and
 * loadSize. LoadSize and Intervals are strings and UnloadTime is a plain int.
 */
using Newtonsoft.Json;
using System;

namespace Base.Infraestructure.DTO.StroreOrder
{
    public class Load
    {
        [JsonProperty("mixerCode")]
        public int MixerCode { get; set; }
        [JsonProperty("initialTime")]
        public DateTime InitialTime { get; set; }
        [JsonProperty("finishTime")]
        public DateTime FinishTime { get; set; }
        [JsonProperty("loadSize")]
        public string LoadSize { get; set; }
        [JsonProperty("intervals")]
        public string Intervals { get; set; }
        [JsonProperty("unloadTime")]
        public int UnloadTime { get; set; }
    }
}
