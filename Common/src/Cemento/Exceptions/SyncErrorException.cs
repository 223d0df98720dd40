/*
 * Sync error exception that only forwards its optional message to the base Exception.
 */
using System;

namespace Common.Cemento.Exceptions
{
    public class SyncErrorException : Exception
    {
        public SyncErrorException() : base()
        {

        }

        public SyncErrorException(string message) : base(message)
        {

        }
    }
}
