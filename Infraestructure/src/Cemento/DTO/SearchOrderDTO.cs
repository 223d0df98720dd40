/*
 * Filters order searches by a start and end date and an order number.
 */
namespace Infraestructure.Cemento.DTO
{
    public class SearchOrderDTO
    {
        public long StartDate { get; set; }
        public long FinalDate { get; set; }
        public string OrderNumber { get; set; }
    }
}
