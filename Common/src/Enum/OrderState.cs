/*
 * Order state as a letter code plus description; two shared, writable instances exist, code B for
 * blocked and A for confirmed.
 */
using System;

namespace Common.Enum
{
    public class OrderState
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    public class OrderStateEnum
    {
        public static OrderState Bloqued = new OrderState { Code = "B", Description = "Bloqueado por cartera" };
        public static OrderState Confirmed = new OrderState { Code = "A", Description = "Confirmado" };
    }
}
