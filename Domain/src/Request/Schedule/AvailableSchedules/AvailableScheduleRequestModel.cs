/*
 * Asks which schedule slots are open for an order. It gives the client, consultation date,
 * incoterm and plant center, plus the products to schedule.
 */
using System;
using System.Collections.Generic;

namespace Domain.Request.Schedule.AvailableSchedules
{
    public class AvailableScheduleRequestModel
    {
        public string OrderNumber { get; set; }
        public string Client { get; set; }
        public DateTime ConsultationDate { get; set; }
        public string Incoterm { get; set; }
        public string PlantCenter { get; set; }
        public List<ProductAvailableModel
            > DetailProductSchedulerSegments { get; set; }
    }

    /// <summary>
    /// One product to schedule; here both Position and Quantity are ints.
    /// </summary>
    public class ProductAvailableModel
    {
        public int Position { get; set; }
        public string Product { get; set; }
        public int Quantity { get; set; }
    }
}
