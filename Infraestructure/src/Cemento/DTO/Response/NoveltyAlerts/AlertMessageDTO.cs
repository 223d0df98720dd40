/*
 * Pairs an alert message text with an integer day count.
 */
namespace Infraestructure.Cemento.DTO.Response.NoveltyAlerts
{
    public class AlertMessageDTO
    {
        public string Message { get; set; }

        public int Days { get; set; }
    }
}
