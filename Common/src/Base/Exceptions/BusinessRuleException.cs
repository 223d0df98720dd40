using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// The service rejected the request by a business rule (header code 421).
    /// </summary>
    public class BusinessRuleException : Exception
    {
        public BusinessRuleException(string message) : base(message) { }
    }
}
