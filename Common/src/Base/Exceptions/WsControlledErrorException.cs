using System;

namespace Common.Base.Exceptions
{
    /// <summary>
    /// An error the service or the app explains to the user; the message is shown as is, under
    /// TitleException when one is set.
    /// </summary>
    public class WsControlledErrorException : Exception
    {
        public string TitleException { get; set; }

        public WsControlledErrorException() { }
        public WsControlledErrorException(string message) : base(message) { }
    }
}
