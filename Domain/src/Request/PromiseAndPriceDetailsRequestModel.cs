/*
 * One product line of a promise-and-price query: product code, date string, plant code, position
 * and quantity.
 */
namespace Domain.Request
{
    public class PromiseAndPriceDetailsRequestModel
    {
        public string CodProduct { get; set; }
        public string Date { get; set; }
        public string PlantCode { get; set; }
        public int Position { get; set; }
        public double Quantity { get; set; }
    }
}
