using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service answered its header code 500; the inner exception carries the reply and the request.
    /// </summary>
    public class ServerErrorException : Exception
    {
        public ServerErrorException(string message, Exception innerException) : base(message, innerException) { }
    }
}
