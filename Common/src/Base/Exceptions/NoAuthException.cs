using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service answered 401: the session is no longer valid.
    /// </summary>
    public class NoAuthException : Exception
    {
        public NoAuthException() { }
        public NoAuthException(string message) : base(message) { }
    }
}
