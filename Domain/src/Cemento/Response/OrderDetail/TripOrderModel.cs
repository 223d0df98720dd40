/*
 * Describes one trip for an order: vehicle, driver, plant, remission, dispatch status, delivery
 * data and a scheduling window. The products loaded on the trip are listed as
 * TripProductOrderModel entries. Dates and hours are strings, except the scheduling bounds, which
 * are nullable DateTime values.
 */
using System;
using System.Collections.Generic;

namespace Domain.Cemento.Response.OrderDetail
{
    public class TripOrderModel
    {
        public string VehiclePlate { get; set; }
        public string Remission { get; set; }
        public string Date { get; set; }
        public string Hour { get; set; }
        /// <summary>
        /// Nullable, so a trip with no dispatch status can be told apart from status zero.
        /// </summary>
        public int? DispatchStatus { get; set; }
        public string OrderCode { get; set; }
        public string ServiceAgent { get; set; }
        public bool MultiClient { get; set; }
        public string DeliveryDate { get; set; }
        public string DeliveryHour { get; set; }
        public string Group { get; set; }
        public bool Gps { get; set; }
        public string Driver { get; set; }

        public string Plant { get; set; }

        public int IdScheduling { get; set; }
        public DateTime? StartSchedulingDate { get; set; }
        public DateTime? EndSchedulingDate { get; set; }

        public List<TripProductOrderModel> Products { get; set; }
    }

    /// <summary>
    /// One product line on a trip: code, description, whole-number quantity, measuring unit and
    /// position.
    /// </summary>
    public class TripProductOrderModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
        public string MeasuringUnit { get; set; }
        public string Position { get; set; }
    }

}
