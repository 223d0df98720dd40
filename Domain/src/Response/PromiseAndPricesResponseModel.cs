/*
 * Pairs a promise-and-prices header with its list of line positions.
 */
using System.Collections.Generic;

namespace Domain.Response
{
    public class PromiseAndPricesResponseModel
    {
        public HeaderPromisePricesModel Header { get; set; }
        public List<PositionPromisePricesModel> Positions { get; set; }
    }
}
