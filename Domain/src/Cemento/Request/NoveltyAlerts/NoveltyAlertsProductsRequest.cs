/*
 * Names one product, by id and name, within a novelty alerts request.
 */
namespace Domain.Cemento.Request.NoveltyAlerts
{
    public class NoveltyAlertsProductsRequest
    {
        public string ProductId { get; set; }
        public string ProductName { get; set; }
    }
}
