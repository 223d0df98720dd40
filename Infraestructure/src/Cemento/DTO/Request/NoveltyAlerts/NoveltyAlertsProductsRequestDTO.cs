/*
 * One product entry, by id and name, inside a novelty alerts request.
 */
namespace Infraestructure.Cemento.DTO.Request.NoveltyAlerts
{
    public class NoveltyAlertsProductsRequestDTO
    {
        public string ProductId { get; set; }
        public string ProductName { get; set; }
    }
}
