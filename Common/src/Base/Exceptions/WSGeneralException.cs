using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service failed in a way the user can only retry; the message is the generic one.
    /// </summary>
    public class WSGeneralException : Exception
    {
        public WSGeneralException(string message) : base(message) { }
        public WSGeneralException(string message, Exception innerException) : base(message, innerException) { }
    }
}
