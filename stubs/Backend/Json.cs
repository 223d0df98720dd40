// Stand-in for the company's HTTP services: reading request bodies the way the services do (names
// matched without regard to case) and the business error that becomes a reply header code.
using System.Globalization;
using System.Text.Json.Nodes;

namespace Backend
{
    public static class JsonBody
    {
        public static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static JsonNode P(this JsonNode n, string name)
        {
            if (n is JsonObject o)
                foreach (var kv in o)
                    if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }

        public static string S(this JsonNode n, string name)
        {
            var v = n.P(name);
            return v == null ? null : v is JsonValue ? v.ToString() : v.ToJsonString();
        }

        public static double D(this JsonNode n, string name) =>
            double.TryParse(n.S(name), NumberStyles.Float, Inv, out var d) ? d : 0;

        public static int I(this JsonNode n, string name) => (int)n.D(name);

        public static bool B(this JsonNode n, string name) => bool.TryParse(n.S(name), out var b) && b;

        public static DateTime? T(this JsonNode n, string name) => Store.ParseDate(n.S(name));

        public static List<JsonNode> L(this JsonNode n, string name) =>
            (n.P(name) as JsonArray)?.Where(x => x != null).ToList() ?? new List<JsonNode>();

        public static List<JsonNode> Items(this JsonNode n) =>
            (n as JsonArray)?.Where(x => x != null).ToList() ?? new List<JsonNode>();
    }

    /// <summary>A business outcome other than success: Code goes to Header.Code (or, when Http, to the HTTP status).</summary>
    public class Reply : Exception
    {
        public int Code { get; }
        public bool Http { get; }
        public Reply(int code, string message, bool http = false) : base(message) { Code = code; Http = http; }
    }
}
