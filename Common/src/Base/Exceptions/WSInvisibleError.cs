using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// An error that is only tracked, never shown to the user.
    /// </summary>
    public class WSInvisibleError : Exception
    {
        public WSInvisibleError(string message) : base(message) { }
    }
}
