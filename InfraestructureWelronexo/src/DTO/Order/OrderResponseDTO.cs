using System;
using System.Collections.Generic;

namespace Infraestructure.Welronexo.DTO.Order
{
    public class OrderResponseDTO
    {
        public OrderHeaderResponseDTO Header { get; set; }
        public List<OrderDetailResponseDTO> Details { get; set; }
    }

    /// <summary>
    /// Order header; the service sets the ShowButton* flags from the order's state.
    /// </summary>
    public class OrderHeaderResponseDTO
    {
        public string OrderNumber { get; set; }
        public DateTime Date { get; set; }
        public string InitHour { get; set; }
        public string State { get; set; }
        public string ProductName { get; set; }
        public string Use { get; set; }
        public string Interval { get; set; }
        public string SnAdjust { get; set; }
        public string ProjectCode { get; set; }
        public string ClientCode { get; set; }
        public double TotalQuantityDispatch { get; set; }
        public double TotalOrderQuantity { get; set; }
        public int DispatchesMade { get; set; }
        public int TotalDispatchNumber { get; set; }
        public bool ShowButtonModify { get; set; }
        public bool ShowButtonConfirm { get; set; }
        public bool ShowButtonCancel { get; set; }
    }

    /// <summary>
    /// A delivery note (one mixer trip) of the order.
    /// </summary>
    public class OrderDetailResponseDTO
    {
        public string Remision { get; set; }
        public string Mixer { get; set; }
        public string PlantCode { get; set; }
        public DateTime ScheduledTime { get; set; }
        public double Despachado { get; set; }
        public string BombString { get; set; }
        public string LastStatus { get; set; }
        public string Efficiency { get; set; }
    }
}
