using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// A business error whose message is shown to the user as is.
    /// </summary>
    public class GeneralException : Exception
    {
        public GeneralException(string message) : base(message) { }
    }
}
