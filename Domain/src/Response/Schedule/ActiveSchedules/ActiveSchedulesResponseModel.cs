/*
 * One active schedule: its id, start and end DateTimes, incoterm, subsidiary, customer, address
 * and user codes, unload type, plate, driver and trailer data, dock, and the products booked.
 */
using System;
using System.Collections.Generic;

namespace Domain.Response.Schedule.ActiveSchedules
{
    public class ActiveSchedulesResponseModel
    {
        public int SchedulerId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Incoterm { get; set; }
        public string Subsidiary { get; set; }
        public string CustomerCode { get; set; }
        public string AddressCode { get; set; }
        public string UserCode { get; set; }
        public string UnloadType { get; set; }
        public string Plate { get; set; }
        public string Driver { get; set; }
        public string DriverName { get; set; }
        public string Trailer { get; set; }
        public string Dock { get; set; }
        public List<ProductResponseModel> Products { get; set; }
    }

    /// <summary>
    /// Product in an active schedule. Here Position is an int and Quantity a double, while
    /// check-hour and confirm request lines use a string Position and an int Quantity.
    /// </summary>
    public class ProductResponseModel
    {
        public int Position { get; set; }
        public string ProductCode { get; set; }
        public string Order { get; set; }
        public DateTime DeliveryDate { get; set; }
        public double Quantity { get; set; }
    }
}
