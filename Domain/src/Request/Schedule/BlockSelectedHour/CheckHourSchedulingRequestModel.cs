/*
 * Describes a check of a scheduling hour window. It gives the address, client, incoterm, plant,
 * type and unload type, a DateFrom–DateTo range, dock, booking id and the products involved.
 */
using System;
using System.Collections.Generic;

namespace Domain.Request.Schedule.BlockSelectedHour
{
    public class CheckHourSchedulingRequestModel
    {
        public string AddressCode { get; set; }
        public string Client { get; set; }
        public string Incoterm { get; set; }
        public string PlantCenter { get; set; }
        public string Type { get; set; }
        public string UnloadType { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string Dock { get; set; }
        public string IdBooking { get; set; }
        public List<ProductCheckHourModel> Products { get; set; }
    }

    /// <summary>
    /// Unlike ProductAvailableModel, Position here is a string, and each line carries its own order
    /// number and delivery date.
    /// </summary>
    public class ProductCheckHourModel
    {
        public string Position { get; set; }
        public string ProductCode { get; set; }
        public int Quantity { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string OrderNumber { get; set; }
    }
}
