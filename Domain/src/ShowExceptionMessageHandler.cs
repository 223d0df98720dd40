using System;

namespace Domain
{
    public delegate void ShowExceptionMessageHandler(Exception ex, string origin = null, string description = null);
}
