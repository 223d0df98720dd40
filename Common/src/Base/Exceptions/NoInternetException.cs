using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The device has no Internet access, so the request was not sent.
    /// </summary>
    public class NoInternetException : Exception
    {
        public NoInternetException() { }
    }
}
