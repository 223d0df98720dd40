/*
 * One alert message paired with a number of days.
 */
using System;

namespace Domain.Cemento.Response.NoveltyAlerts
{
    public class AlertMessageModel
    {
        public string Message { get; set; }
        public Int32 Days { get; set;}
    }
}
