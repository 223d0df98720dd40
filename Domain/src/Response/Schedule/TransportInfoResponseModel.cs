/*
 * Transport data for a petitioner and a receiver code, with a society id and lists of vehicles and
 * drivers. Vehicles and drivers each carry an integer status.
 */
using System.Collections.Generic;

namespace Domain.Response.Schedule
{
    public class TransportInfoResponseModel
    {
        public string PetitionerCode { get; set; }
        public string ReceiverCode { get; set; }
        public string SocietyId { get; set; }
        public List<VehicleInfoModel> Vehicles { get; set; }
        public List<DriverInfoModel> Drivers { get; set; }
    }

    public class VehicleInfoModel
    {
        public string Plate { get; set; }
        public string TrailerId { get; set; }
        /// <summary>
        /// Empty weight and capacity arrive as strings, so they need parsing before any arithmetic.
        /// </summary>
        public string EmptyWeight { get; set; }
        public string Capacity { get; set; }
        public int Status { get; set; }
        public string ConfigurationCode { get; set; }
        public string DeliveryConfirm { get; set; }
        public string TrackingCompanyCode { get; set; }


        /// <summary>
        /// String conversion yields the plate.
        /// </summary>
        public override string ToString() => Plate;
    }
}
