using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The request could not reach the host (for example the name does not resolve).
    /// </summary>
    public class InternetProblemException : Exception
    {
        public InternetProblemException(string message) : base(message) { }
    }
}
