// Stand-in for the company's HTTP services: the state in memory (seeded from data.json) and the
// business rules the routes apply to it. Replies are shaped with the names the app's DTOs read.
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Backend
{
    public partial class Store
    {
        public const string CementId = "CA31FB0D-EB1A-4D69-B94D-C5971735F656";
        public const string WelronexId = "85777315-719A-4D46-B69F-D36385E39533";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture, Co = CultureInfo.GetCultureInfo("es-CO");

        public readonly Data D;
        public readonly DateTime Today = DateTime.Today;
        readonly HashSet<DateTime> holidays;
        readonly Dictionary<string, (User User, string Nit)> tokens = new();
        readonly List<JsonNode> contacts = new(), permissionRequests = new(), events = new();
        readonly List<Payment> payments = new();
        readonly Dictionary<string, int> scores = new();

        public Store(string path)
        {
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            D = JsonSerializer.Deserialize<Data>(File.ReadAllText(path), options);
            holidays = D.Holidays.Select(d => Today.AddDays(d)).ToHashSet();
            foreach (var o in D.Orders)
            {
                o.Created = Today.AddDays(o.CreatedDays).AddHours(7);
                // A future delivery is seeded on a working day, as the services promise it.
                foreach (var l in o.Lines) { l.Delivery = l.DeliveryDays > 0 ? NextWorking(Today.AddDays(l.DeliveryDays)) : Today.AddDays(l.DeliveryDays); Price(o, l); l.Hash = Hash(o, l); }
                foreach (var t in o.Trips) t.Date = Today.AddDays(t.DateDays) + TimeSpan.Parse(t.Hour, Inv);
            }
            foreach (var c in D.Complaints) { c.Created = Today.AddDays(c.CreatedDays).AddHours(10); c.OrderDate = Today.AddDays(c.OrderDays); }
            foreach (var b in D.Bookings) b.Start = Today.AddDays(b.Days).AddHours(b.Hour);
            OnLoaded();
        }

        /// <summary>Dates of the Welronex data (added in a file of their own), computed at load like the ones above.</summary>
        partial void OnLoaded();

        // ---------------------------------------------------------------- common helpers

        public static DateTime? ParseDate(string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return null;
            s = s.Trim().Trim('"');
            if (DateTime.TryParseExact(s, new[] { "dd/MM/yyyy", "d/M/yyyy", "yyyy-MM-dd", "yyyyMMdd" }, Inv, DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            return DateTime.TryParse(s, Co, DateTimeStyles.None, out d) ? d : null;
        }

        static string Day(DateTime d) => d.ToString("yyyy-MM-dd", Inv);
        static string Iso(DateTime d) => d.ToString("yyyy-MM-dd'T'HH:mm:ss", Inv);
        static string Money(double v) => v.ToString("N0", Co);
        static string Num(double v) => v.ToString(Inv);
        static double R2(double v) => Math.Round(v, 2);

        public static string A(JsonObject a, string key) => a?[key]?.ToString() ?? "";
        public JsonObject Account(string code) => D.Accounts.FirstOrDefault(a => A(a, "CLIENTE") == code?.Trim());
        string Name(string code) => A(Account(code), "NOMBRE");
        string Nit(string code) => A(Account(code), "NIT");

        /// <summary>The project (sold-to) an account belongs to: itself unless it is a delivery address.</summary>
        string Parent(string code)
        {
            var a = Account(code);
            return a != null && A(a, "TPOBUSQ") == "ZCDE" && A(a, "PADRE") != "" ? A(a, "PADRE") : code?.Trim();
        }

        double IvaPct(string shipTo) => double.TryParse(A(Account(shipTo), "PORC_IVA"), NumberStyles.Float, Inv, out var v) ? v : 19;

        bool Working(DateTime d) => d.DayOfWeek != DayOfWeek.Sunday && !holidays.Contains(d.Date);

        DateTime NextWorking(DateTime d) { while (!Working(d)) d = d.AddDays(1); return d; }

        Plant PlantOf(string code) => D.Plants.FirstOrDefault(p => p.Code == code) ?? D.Plants[0];

        Plant PlantFor(string shipTo) =>
            D.Plants.FirstOrDefault(p => p.Zones.Contains(A(Account(shipTo), "ZLOGISTICA"))) ?? D.Plants[0];

        /// <summary>Earliest delivery or pickup day a plant can promise from now: lead working days, one more after the cut-off hour.</summary>
        DateTime Promise(Plant p, bool pickup)
        {
            int lead = (pickup ? p.LeadPickup : p.LeadDelivery) + (DateTime.Now.Hour >= p.CutoffHour ? 1 : 0);
            var d = NextWorking(Today);
            for (int i = 0; i < lead; i++) d = NextWorking(d.AddDays(1));
            return d;
        }

        (Product P, Presentation Pr) Find(long code)
        {
            foreach (var p in D.Products)
                foreach (var pr in p.Presentations)
                    if (pr.Code == code) return (p, pr);
            return (null, null);
        }

        (Product P, Presentation Pr) Find(string code) => long.TryParse(code?.Trim(), out var c) ? Find(c) : (null, null);

        Negotiation Negotiation(string soldTo, long code, string id) =>
            string.IsNullOrEmpty(id) ? null : D.Negotiations.FirstOrDefault(n => n.Id == id && n.Code == code && n.Client == Parent(soldTo));

        double QuotaLeft(Negotiation n) => n.Quota - D.Orders.Where(o => o.SoldTo == n.Client)
            .SelectMany(o => o.Lines.Where(l => l.NegotiationId == n.Id).Select(l => Effective(o, l))).Sum();

        void Price(Order o, Line l)
        {
            var pr = Find(l.Code).Pr ?? throw new Reply(422, $"El producto {l.Code} no existe.");
            l.Unit = Negotiation(o.SoldTo, l.Code, l.NegotiationId)?.Price ?? pr.Price;
            l.UnloadUnit = pr.Unload.GetValueOrDefault(o.UnloadType ?? "");
            l.FreightUnit = o.Pickup ? 0 : pr.Freight;
            l.IvaPct = IvaPct(o.ShipTo);
        }

        record Amounts(double Net, double Unload, double Freight, double Tax, double Total);

        static Amounts Amount(double unit, double unloadUnit, double freightUnit, double ivaPct, double qty)
        {
            double net = unit * qty, unload = unloadUnit * qty, freight = freightUnit * qty;
            double tax = Math.Round((net + unload + freight) * ivaPct / 100);
            return new Amounts(net, unload, freight, tax, net + unload + freight + tax);
        }

        Amounts Amount(Order o, Line l, double? qty = null) => Amount(l.Unit, l.UnloadUnit, l.FreightUnit, l.IvaPct, qty ?? Effective(o, l));

        static string Hash(Order o, Line l) =>
            Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes($"{o.Number}|{l.Pos}|{l.Code}|{l.Qty}|{l.Delivery:yyyyMMdd}|{l.Cancelled}")))[..16];

        record Track(double Delivered, double Dispatched, double Loading, double Scheduled, double Cancelled, double Pending);

        /// <summary>Quantities of a line by trip state: 3 delivered, 1/2/5/6 on the way or on site, 7 loaded, 0 scheduled.</summary>
        Track Tracking(Order o, Line l)
        {
            double Sum(Func<int, bool> state) => o.Trips.Where(t => state(t.Status)).SelectMany(t => t.Items).Where(i => i.Pos == l.Pos).Sum(i => i.Qty);
            double delivered = Sum(s => s == 3), dispatched = Sum(s => s is 1 or 2 or 5 or 6), loading = Sum(s => s == 7), scheduled = Sum(s => s == 0);
            double moved = delivered + dispatched + loading;
            double pending = l.Cancelled ? 0 : Math.Max(0, l.Qty - moved);
            return new Track(delivered, dispatched, loading, Math.Min(scheduled, pending), l.Cancelled ? l.Qty - moved : 0, pending);
        }

        double Effective(Order o, Line l) => l.Qty - Tracking(o, l).Cancelled;

        /// <summary>Global state ids as the app lists them: 0 cancelled, 1 pending, 2 on the way, 3 delivered, 4 partly delivered, 5 partly picked up, 6 picked up, 7 loading.</summary>
        int Status(Order o)
        {
            var t = o.Lines.Select(l => Tracking(o, l)).ToList();
            double qty = o.Lines.Sum(l => Effective(o, l)), delivered = t.Sum(x => x.Delivered);
            if (qty <= 0) return 0;
            if (delivered >= qty) return o.Pickup ? 6 : 3;
            if (delivered > 0) return o.Pickup ? 5 : 4;
            if (t.Sum(x => x.Dispatched) > 0) return 2;
            if (t.Sum(x => x.Loading) > 0) return 7;
            return 1;
        }

        Order OrderOf(string number) => D.Orders.FirstOrDefault(o => o.Number == number?.Trim());

        string PayName(string code) => D.PayConditions.FirstOrDefault(p => p.Code == code)?.Name ?? code;

        static string UnloadName(string code) => code switch { "02" => "Descargue en piso", "03" => "Descargue en bodega", _ => "Sin descargue" };

        static string Unit(Presentation pr) => pr == null ? "" : pr.IsBag ? "Sacos" : "Ton";
    }
}
