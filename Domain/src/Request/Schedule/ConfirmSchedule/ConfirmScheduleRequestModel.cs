/*
 * Confirms a schedule booking with the booking id, driver, trailer, plate, client, ship-to and
 * sold-to codes, regional code, delivery date and hour, contact data, plant name, two product
 * lists and total tons. Both lists use ProductPresentationRequestModel, whose lines can nest
 * further lines through ComboDetails.
 */
using System;
using System.Collections.Generic;


namespace Domain.Request.Schedule.ConfirmSchedule
{
    public class ConfirmScheduleRequestModel
    {
        public string IdBooking { get; set; }
        public string Driver { get; set; }
        public string Trailer { get; set; }
        public string DriverName { get; set; }
        public string Plate { get; set; }
        public string ClientName { get; set; }
        public string ShipToCode { get; set; }
        public string SoldToCode { get; set; }
        public string CodRegional { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string Hour { get; set; }
        public string Email { get; set; }
        public string Nit { get; set; }
        public string PlantName { get; set; }
        public List<ProductPresentationRequestModel> Products { get; set; }
        public List<ProductPresentationRequestModel> ProductsPresentation { get; set; }
        /// <summary>
        /// This is a decimal, like each line's WeightScheduling, so the two combine without
        /// converting through double.
        /// </summary>
        public decimal TotalOrderTons { get; set; }
    }

    /// <summary>
    /// Has the same fields as ProductPresentationRequestModel except ComboDetails, so its lines
    /// cannot nest.
    /// </summary>
    public class ProductConfirmRequestModel
    {
        public string Position { get; set; }
        public string ProductCode { get; set; }
        public int Quantity { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string Order { get; set; }
        public string ProductName { get; set; }
        public string Presentation { get; set; }
        public int QuantityPendingCurrent { get; set; }
        public decimal WeightScheduling { get; set; }
    }

    public class ProductPresentationRequestModel
    {
        public string Position { get; set; }
        public string ProductCode { get; set; }
        public int Quantity { get; set; }
        public DateTime DeliveryDate { get; set; }
        public string Order { get; set; }
        public string ProductName { get; set; }
        public string Presentation { get; set; }
        public int QuantityPendingCurrent { get; set; }
        public decimal WeightScheduling { get; set; }
        /// <summary>
        /// The type is recursive: a line can hold its own sub-lines. It starts null rather than
        /// empty, so readers must null-check it before iterating.
        /// </summary>
        public List<ProductPresentationRequestModel> ComboDetails { get; set; } = null;
    }
}
