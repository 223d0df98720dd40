/*
 * Payment history exception that adds nothing to Exception and simply forwards its optional
 * message.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class PaymentHistoryNoFoundException : Exception
    {
		public PaymentHistoryNoFoundException() : base() 
		{

		}

		public PaymentHistoryNoFoundException(string message) : base(message)
		{

		}
	}
}
