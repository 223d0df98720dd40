// Stand-in for Microsoft.AppCenter.Crashes: a tracked error is written as one line to standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var details = properties == null ? "" : " " + string.Join(", ", properties.Select(p => $"{p.Key}={p.Value}"));
            Console.Error.WriteLine($"[crash] {exception.GetType().Name}: {exception.Message}{details}");
        }
    }
}
