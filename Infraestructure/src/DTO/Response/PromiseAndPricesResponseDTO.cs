/*
 * Promise-and-prices response that pairs one header with the list of priced positions.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Infraestructure.DTO.Response
{
    public class PromiseAndPricesResponseDTO
    {
        public HeaderPromisePricesDTO Header { get; set; }
        public List<PositionPromisePricesDTO> Positions { get; set; }
    }


}
