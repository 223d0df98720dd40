/*
 * Request body whose three properties serialize under the keys nit, jobCode and sectionId through
 * JsonProperty.
 */
using Newtonsoft.Json;

namespace Infraestructure.Base.DTO.Request.Alerts
{
    public class GeneralAlertsRequestDTO
    {
        [JsonProperty("nit")]
        public string Nit { get; set; }

        [JsonProperty("jobCode")]
        public string JobCode { get; set; }

        [JsonProperty("sectionId")]
        public int SectionID { get; set; }
    }
}
