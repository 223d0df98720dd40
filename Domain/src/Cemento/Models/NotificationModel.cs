/*
 * Holds a notification id, its text and a numeric type.
 */
using System;
namespace Domain.Cemento.Models
{
    public class NotificationModel
    {
        public NotificationModel()
        {
        }

        public int NotificationId { get; set; }

        public string Description { get; set; }

        public int Type { get; set; }
    }
}
