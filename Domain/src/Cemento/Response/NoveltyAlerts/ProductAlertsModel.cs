/*
 * Alert messages grouped under one product code.
 */
namespace Domain.Cemento.Response.NoveltyAlerts
{
    public class ProductAlertsModel
    {
        public string ProductCode { get; set; }
        public AlertMessageModel[] Message { get; set; }
    }
}
