/*
 * Groups per-product alert lists with a general array of priority alert messages.
 */
namespace Infraestructure.Cemento.DTO.Response.NoveltyAlerts
{
    public class NoveltyAlertsResponseDTO
    {
        public ProductAlertsDTO[] ProductAlerts { get; set; }

        public AlertMessageDTO[] AlertPriority { get; set; }
    }
}
