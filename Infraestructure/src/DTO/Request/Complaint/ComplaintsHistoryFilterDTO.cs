/*
 * Filter criteria for a complaint-history query.
 */
using Newtonsoft.Json;

namespace Infraestructure.DTO.Request.Complaint
{
    public class ComplaintsHistoryFilterDTO
    {
        #region Propiedades Publicas
        public string AccountId { get; set; }
        /// <summary>
        /// A null ComplaintId, StartDate or EndDate is left out of the serialized JSON, so an unset
        /// filter sends no key at all. The other fields are written even when null or zero, unless
        /// the serializer settings say otherwise.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ComplaintId { get; set; }
        public string ClientId { get; set; }
        public int ComplaintOriginId { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string StartDate { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string EndDate { get; set; }
        #endregion Propiedades Publicas
    }
}
