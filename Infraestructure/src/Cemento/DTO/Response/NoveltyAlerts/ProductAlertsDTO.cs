/*
 * Links a product code to its array of alert messages.
 */
namespace Infraestructure.Cemento.DTO.Response.NoveltyAlerts
{
    public class ProductAlertsDTO
    {
        public string ProductCode { get; set; }

        public AlertMessageDTO[] Message { get; set; }
    }
}
