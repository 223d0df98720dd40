/*
 * Decides which action buttons each consulted order shows and wraps every order with those flags
 * in a CustomOrderViewModel. MapCustomOrders runs the confirm, cancel and claim checks for each
 * order, and only the cancel check receives the list type. The time rules shift the current UTC
 * time back by a fixed five hours and compare times of day only, never dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.ViewModels;
using System.Globalization;

namespace VeldaNix.Welronex.Utils.Buttons
{
    class ShowButtonProvider : IShowButtonProvider
    {
        /// <summary>
        /// Delivered and unknown types hide cancel. Future orders need only the daytime window.
        /// Today's orders also need an accepted state and more than three hours before InitHour.
        /// </summary>
        public bool IsCancelButtonShow(OrderModel order, string type)
        {
            switch (type)
            {
                case "delivered":
                    return false;

                case "future":
                    if (!this.NowIsOnTheIntervalDayAllowed()) return false;
                    break;

                case "today":
                    // As for confirmation, an InitHour not in "HH:mm" leaves orderDate at MinValue
                    // with time 00:00, so the three-hour check below fails and cancel is hidden.
                    DateTime.TryParseExact(order.Header.InitHour, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var orderDate);
                    // The upper-cased state is looked up as a substring of this one string, so any
                    // state found inside it, such as "POR DESPACHAR" or "NORMAL", passes.
                    if (!"POR CONFIRMAR POR DESPACHAR REVISION NORMAL".Contains(order.Header.State.ToUpper())
                        || !this.NowIsOnTheIntervalDayAllowed()
                        || !this.NowIsOnTheAllowedHoursBeforeDeliveryOrderTime(orderDate.TimeOfDay))
                    {
                        return false;
                    }
                    break;

                default:
                    return false;
            }

            return true;
        }

        public bool IsClaimButtonShow(OrderModel order)
        {
            return false;
        }

        public bool IsConfirmButtonShow(OrderModel order)
        {
            DateTime.TryParseExact(order.Header.InitHour, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var orderDate);

            // Confirm needs four things: the first detail's BombString equal to "NO" ignoring case
            // (an order with no details hides the button), one of two exact pending states, the
            // daytime window and the three-hour margin.
            if (order.Details.FirstOrDefault()?.BombString?.ToUpper() == "NO" &&
                (order.Header.State.ToUpper() == "POR CONFIRMAR"||
                order.Header.State.ToUpper() == "POR CONFIRMAR/POR CARTERA") &&
                this.NowIsOnTheIntervalDayAllowed() &&
                this.NowIsOnTheAllowedHoursBeforeDeliveryOrderTime(orderDate.TimeOfDay))
                return true;

            return false;
        }

        private bool NowIsOnTheIntervalDayAllowed()
        {
            // Allowed hours are 06:00 through 22:59 at UTC-5; at 23:00 or at 05:59 this returns
            // false.
            var utcToday = DateTime.UtcNow.AddHours(-5);
            var currentHour = utcToday.Hour;
            return currentHour >= 6 && currentHour < 23;
        }

        private bool NowIsOnTheAllowedHoursBeforeDeliveryOrderTime(TimeSpan timeOfDayOrder)
        {
            var utcTodayTime = DateTime.UtcNow.AddHours(-5).TimeOfDay;
            // The margin must be strictly over three hours. With the time now 09:00, an InitHour
            // of 12:30 leaves 3:30 and passes, while 12:00 leaves exactly 3:00 and fails. An order
            // time earlier than now gives a negative span and fails.
            return (timeOfDayOrder - utcTodayTime) > new TimeSpan(3, 0, 0);
        }

        public List<CustomOrderViewModel> MapCustomOrders(ICollection<OrderModel> allOrders, string type)
        {
            var customOrdersList = new List<CustomOrderViewModel>();
            foreach (var order in allOrders)
            {
                var customOrder = new CustomOrderViewModel
                {
                    OrderModel = order,
                    ShowConfirmButton = IsConfirmButtonShow(order),
                    ShowCancelButton = IsCancelButtonShow(order, type),
                    ShowComplainButton = IsClaimButtonShow(order)
                };

                customOrdersList.Add(customOrder);
            }
            return customOrdersList;
        }
    }
}
