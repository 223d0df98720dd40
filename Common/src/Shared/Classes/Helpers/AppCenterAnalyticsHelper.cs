using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Common.Shared.Classes.Helpers
{
    public static class AppCenterAnalyticsHelper
    {
        /// <summary>
        /// Records a usage event as "Type: name" with its properties in the trace of the app.
        /// </summary>
        public static void RegisterEvent(TypeEvent typeEvent, string eventName, Dictionary<string, string> properties = null)
        {
            var detail = properties == null ? string.Empty : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
            Trace.WriteLine($"{typeEvent}: {eventName}{detail}", "Analytics");
        }
    }
}
