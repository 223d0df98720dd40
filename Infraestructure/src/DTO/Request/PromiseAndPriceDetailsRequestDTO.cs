/*
 * One line of a promise-and-price request: product, plant, position, a double Quantity, and a date
 * kept as a string.
 */
namespace Infraestructure.DTO.Request
{
    public class PromiseAndPriceDetailsRequestDTO
    {
        #region Propiedades Publicas
        public string CodProduct {get;set;}
        public string Date {get;set;}
        public string PlantCode {get;set;}
        public int Position {get;set;}
        public double Quantity {get;set;}
        #endregion Propiedades Publicas
    }
}
