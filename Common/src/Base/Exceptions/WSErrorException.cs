using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service failed; the message is the service's own text when it gave one.
    /// </summary>
    public class WSErrorException : Exception
    {
        public WSErrorException() { }
        public WSErrorException(string message) : base(message) { }
        public WSErrorException(string message, Exception innerException) : base(message, innerException) { }
    }
}
