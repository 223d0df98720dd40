using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The payment was declined by the payment service.
    /// </summary>
    public class PaymentDeclinedException : Exception
    {
        public PaymentDeclinedException(string message) : base(message) { }
    }
}
