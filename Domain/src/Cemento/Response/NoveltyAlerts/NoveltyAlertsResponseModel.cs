/*
 * Novelty alerts reply: per-product alerts plus alert messages under AlertPriority, both as
 * arrays.
 */
namespace Domain.Cemento.Response.NoveltyAlerts
{
    public class NoveltyAlertsResponseModel
    {
        public ProductAlertsModel[] ProductAlerts { get; set; }
        public AlertMessageModel[] AlertPriority { get; set; }
    }
}
