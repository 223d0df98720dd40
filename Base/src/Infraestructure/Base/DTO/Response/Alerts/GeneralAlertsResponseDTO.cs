/*
 * Deserialization target for one alert record, with each JSON key mapped by JsonProperty. Several
 * keys differ from the C# names: alertSectionId maps to SectionID, modalImageUrlApp to
 * ModalImageURL, cityName to City, and zones to the single string Zone. Renaming a property is
 * safe, but changing a key string breaks binding.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.Base.DTO.Response.Alerts
{
    //DTO para recibir las Alertas globales
    public class GeneralAlertsResponseDTO
    {
        [JsonProperty("alertId")]
        public int AlertID { get; set; }

        [JsonProperty("alertState")]
        public bool AlertState { get; set; }

        /// <summary>
        /// StartDate and FinalDate are non-nullable, so a missing key leaves DateTime.MinValue and
        /// a JSON null makes deserialization throw. CreationDate and UpdateDate accept null.
        /// </summary>
        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("finalDate")]
        public DateTime FinalDate { get; set; }

        [JsonProperty("alertSectionId")]
        public int SectionID { get; set; }

        [JsonProperty("modalText")]
        public string ModalText { get; set; }

        [JsonProperty("modalImageUrlApp")]
        public string ModalImageURL { get; set; }

        [JsonProperty("creationDate")]
        public DateTime? CreationDate { get; set; }

        [JsonProperty("updateDate")]
        public DateTime? UpdateDate { get; set; }

        [JsonProperty("templateModalTypeId")]
        public int ModalTypeID { get; set; }

        [JsonProperty("templateModalTypeName")]
        public string ModalTypeName { get; set; }

        [JsonProperty("cityName")]
        public string City { get; set; }

        [JsonProperty("zones")]
        public string Zone { get; set; }

        [JsonProperty("criteria")]
        public string Criteria { get; set; }

        [JsonProperty("isExpirationAlert")]
        public bool IsExpirationAlert { get; set; }
    }
}
