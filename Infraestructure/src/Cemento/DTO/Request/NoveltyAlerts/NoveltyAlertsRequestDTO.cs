/*
 * Novelty alerts request that filters by center, client type, postal code and zone, and lists the
 * products concerned as NoveltyAlertsProductsRequestDTO entries.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Request.NoveltyAlerts
{
    public class NoveltyAlertsRequestDTO
    {
        public string Center { get; set; }
        public string ClientType { get; set; }
        public string PostalCode { get; set; }
        public string Zone { get; set; }
        public List<NoveltyAlertsProductsRequestDTO> Products { get; set; }
    }
}
