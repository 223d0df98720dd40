using System;
using System.Collections.Generic;
using System.Globalization;

namespace Domain.Welronexo.Models.Order.Consult
{
    public class OrderModel
    {
        public OrderHeaderModel Header { get; set; }
        public List<OrderDetailModel> Details { get; set; }

        /// <summary>
        /// The order can be managed only until <paramref name="hours"/> hours before its scheduled
        /// time (date + InitHour), counted in Colombia time (UTC-5).
        /// </summary>
        public bool Validate(int hours, out string message)
        {
            message = null;
            var start = Header.Date.Date;
            if (DateTime.TryParseExact(Header.InitHour, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var hour))
                start = start.Add(hour.TimeOfDay);

            if (start - DateTime.UtcNow.AddHours(-5) > TimeSpan.FromHours(hours))
                return true;

            message = $"Solo puedes modificar tu pedido hasta {hours} horas antes de la hora programada.";
            return false;
        }
    }

    public class OrderHeaderModel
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
    /// A delivery note of the order; LastStatus takes the codes of Common.Welronexo.Enum.OrderDetailStateEnum.
    /// </summary>
    public class OrderDetailModel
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
