/*
 * Active schedules response. Each schedule has an id, a start and end DateTime, delivery terms,
 * customer and address codes, the vehicle, driver, trailer and dock, and its products. Each
 * product entry gives a position, product code, order, delivery date and quantity.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.Schedule.ActiveSchedules
{
    public class ActiveSchedulesResponseDTO
    {
        public int SchedulerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Incoterm { get; set; }
        public string Subsidiary { get; set; }
        public string CustomerCode { get; set; }
        public string AddressCode { get; set; }
        /// <summary>
        /// UserCode reads from CodUsr, Position from Pos and Quantity from Qty, and the other
        /// properties have no key mapping.
        /// </summary>
        [JsonProperty("CodUsr")]
        public string UserCode { get; set; }
        public string UnloadType { get; set; }
        public string Plate { get; set; }
        public string Driver { get; set; }
        public string DriverName { get; set; }
        public string Trailer { get; set; }
        public string Dock { get; set; }
        public List<ProductResponseDTO> Products { get; set; }
    }

    public class ProductResponseDTO
    {
        [JsonProperty("Pos")]
        public int Position { get; set; }
        public string ProductCode { get; set; }
        public string Order { get; set; }
        public DateTime DeliveryDate { get; set; }
        [JsonProperty("Qty")]
        public double Quantity { get; set; }
    }
}
