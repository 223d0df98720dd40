/*
 * Filters an orders query by user, NIT, client and order number; StartDate and FinalDate are long
 * values, unlike the DateTime DateStamp.
 */
using System;

namespace Infraestructure.Cemento.DTO.Request
{
    public class GetOrdersRequestDTO
    {
        public string UserId { get; set; }

        public string Nit { get; set; }

        public DateTime DateStamp { get; set; }

        public long StartDate { get; set; }

        public long FinalDate { get; set; }

        public string ClientID { get; set; }

        public string OrderNumber { get; set; }
    }
}
