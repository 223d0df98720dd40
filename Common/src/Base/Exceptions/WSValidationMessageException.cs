using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service answered a validation message for the user (header code 422).
    /// </summary>
    public class WSValidationMessageException : Exception
    {
        public WSValidationMessageException(string message) : base(message) { }
    }
}
