/*
 * Novelty alerts request filtered by center, client type, postal code and zone, with a product
 * list that defaults to null.
 */
using System.Collections.Generic;

namespace Domain.Cemento.Request.NoveltyAlerts
{
    public class NoveltyAlertsRequestModel
    {
        public string Center { get; set; }
        public string ClientType { get; set; }
        public string PostalCode { get; set; }
        public string Zone { get; set; }
        public List<NoveltyAlertsProductsRequest> Products { get; set; }
    }
}
