/*
 * Input for a PlaceToPay payment: order number, total price and freight as doubles, and the
 * caller's IP, device and version.
 */
using System;
namespace Domain.Request.Payment
{
    public class PlaceToPayRequest
    {
        public string OrderNumber { get; set; }
        public double TotalPrice { get; set; }
        public double TotalFreight { get; set; }
        public string IpAddress { get; set; }
        public string Device { get; set; }
        public string Version { get; set; }

    }
}
