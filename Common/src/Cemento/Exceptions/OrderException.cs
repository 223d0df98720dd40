/*
 * Order failure exception with no extra data; both constructors forward to Exception.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class OrderException : Exception
    {
        public OrderException() : base(){

        }

        public OrderException(string message) : base(message)
        {

        }
    }
}
