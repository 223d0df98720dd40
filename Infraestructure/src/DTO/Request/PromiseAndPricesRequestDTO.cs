/*
 * Groups promise-and-price detail lines under one order number for a single request.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Request
{
    public class PromiseAndPricesRequestDTO
    {
        #region Propiedades Publicas
        public List<PromiseAndPriceDetailsRequestDTO> Details {get;set;}
        public string NumberOrder { get; set; }
        #endregion Propiedades Publicas
    }
}
