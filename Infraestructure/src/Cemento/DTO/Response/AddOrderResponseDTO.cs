/*
 * Reports the outcome of placing an order: the new order number, validity, duplicate detection
 * with the duplicate's number, an error message and an agenda button flag.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Response
{
    public class AddOrderResponseDTO
    {
        public string SoNumber { get; set; }

        [JsonProperty("isDuplicateOrder")]
        public bool IsDuplicateOrder { get; set; }

        [JsonProperty("isValid")]
        public bool IsValid { get; set; }

        public string DuplicateSoNumber { get; set; }

        public string ErrorMessage { get; set; }

        public bool ShowAgendaButton { get; set; }
    }
}
