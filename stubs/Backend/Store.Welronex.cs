// Stand-in for the company's HTTP services: the Welronex data (projects, ready-mix orders with their
// mixer trips, cancel causes, invoices) and the rules the col/welronexo routes apply to it.
using System.Text.Json.Nodes;

namespace Backend
{
    public partial class Data
    {
        public List<WxProject> WelronexProjects = new();
        public List<WxOrder> WelronexOrders = new();
        /// <summary>Actions (modify, confirm, cancel) each order state allows.</summary>
        public Dictionary<string, List<string>> WelronexButtons = new();
        public List<WxCause> CancelCauses = new();
        public List<WxInvoice> WelronexInvoices = new();
    }

    public class WxProject { public string Client, Code, Name, Nit; }
    public class WxOrder
    {
        public string Number, Project, Plant, Hour, State, Product, Use, Interval = "15", Adjust = "NO", Pump = "NO", Cause, Comments;
        public int Days;
        public double Qty;
        public bool Blocked;
        public DateTime Start;
        public List<WxTrip> Trips = new();
    }
    public class WxTrip { public string Remision, Mixer, Hour, Status, Efficiency = "V"; public double Qty; public DateTime Time; public List<Frame> Frames = new(); }
    public class WxCause { public string Code, Description; }
    public class WxInvoice { public string Number, Project; public int EmittedDays, DueDays; public double Value; public bool Paid; }

    public partial class Store
    {
        const double MixerM3 = 7;
        static readonly string[] Unloaded = { "DESCARGADO", "A_PLANTA", "EN_PLANTA" };

        partial void OnLoaded()
        {
            foreach (var o in D.WelronexOrders)
            {
                o.Start = Today.AddDays(o.Days) + TimeSpan.Parse(o.Hour, Inv);
                foreach (var t in o.Trips) t.Time = Today.AddDays(o.Days) + TimeSpan.Parse(t.Hour, Inv);
            }
        }

        WxProject Project(string code) => D.WelronexProjects.FirstOrDefault(p => p.Code == code?.Trim());

        public object WelronexAccounts(JsonNode b) => D.WelronexProjects.Where(p => p.Nit == b.S("NIT")?.Trim())
            .Select(p => new { ClientCode = p.Client, ChildCode = p.Code, WorkName = p.Name, p.Nit }).ToList();

        /// <summary>Cancelled stays; otherwise delivered once every m3 is unloaded, in dispatch once a mixer left, else the stored state.</summary>
        string State(WxOrder o) =>
            o.State == "CANCELADO" ? o.State : o.Trips.Where(t => Unloaded.Contains(t.Status)).Sum(t => t.Qty) >= o.Qty ? "ENTREGADO"
            : o.Trips.Any(t => t.Status != "") ? "EN DESPACHO" : o.State;

        bool Allows(WxOrder o, string action) => o.Start > DateTime.Now && D.WelronexButtons.GetValueOrDefault(State(o))?.Contains(action) == true;

        /// <summary>Today's, future or delivered orders of a project, from the day of the request's Date; FinalRegister caps the count.</summary>
        public object WelronexOrders(JsonNode b, string kind)
        {
            var p = Project(b.S("JobCode")) ?? throw new Reply(404, "No se encontró el proyecto seleccionado.");
            if (!string.IsNullOrEmpty(b.S("ClientCode")) && b.S("ClientCode").Trim() != p.Client) throw new Reply(404, "El proyecto no pertenece al cliente.");
            var day = b.T("Date")?.Date ?? DateTime.Today;
            var q = D.WelronexOrders.Where(o => o.Project == p.Code);
            q = kind switch
            {
                "today" => q.Where(o => o.Start.Date == day).OrderBy(o => o.Start),
                "future" => q.Where(o => o.Start.Date > day).OrderBy(o => o.Start),
                _ => q.Where(o => o.Start.Date <= day && State(o) == "ENTREGADO").OrderByDescending(o => o.Start)
            };
            int max = b.I("FinalRegister");
            return (max > 0 ? q.Take(max) : q).Select(WxOrderDto).ToList();
        }

        /// <summary>The mixer trips made, then the ones still to go (7 m3 each, one per interval), without delivery note yet.</summary>
        object WxOrderDto(WxOrder o)
        {
            var trips = o.Trips.Select(t => (t.Remision, t.Mixer, t.Time, t.Qty, t.Status, t.Efficiency)).ToList();
            int interval = int.TryParse(o.Interval, out var m) ? m : 15;
            for (double left = o.Qty - o.Trips.Sum(t => t.Qty); left > 0; left -= MixerM3)
                trips.Add(("-", "-", o.Start.AddMinutes(trips.Count * interval), Math.Min(MixerM3, left), "", ""));
            var sent = o.Trips.Where(t => t.Status != "").ToList();
            return new
            {
                Header = new
                {
                    OrderNumber = o.Number, Date = o.Start.Date, InitHour = o.Hour, State = State(o), ProductName = o.Product, o.Use, o.Interval, SnAdjust = o.Adjust,
                    ProjectCode = o.Project, ClientCode = Project(o.Project)?.Client, TotalQuantityDispatch = sent.Sum(t => t.Qty), TotalOrderQuantity = o.Qty,
                    DispatchesMade = sent.Count, TotalDispatchNumber = trips.Count,
                    ShowButtonModify = Allows(o, "modify"), ShowButtonConfirm = Allows(o, "confirm"), ShowButtonCancel = Allows(o, "cancel")
                },
                Details = trips.Select(t => new
                {
                    t.Remision, t.Mixer, PlantCode = o.Plant, ScheduledTime = t.Time, Despachado = t.Qty, BombString = o.Pump, LastStatus = t.Status, t.Efficiency
                }).ToList()
            };
        }

        WxOrder WxOrderOf(JsonNode b)
        {
            string number = b.S("OrderNumber")?.Trim(), job = b.S("JobCode")?.Trim();
            return D.WelronexOrders.FirstOrDefault(o => o.Number == number && (string.IsNullOrEmpty(job) || o.Project == job))
                ?? throw new Reply(404, $"No se encontró el pedido {number}.");
        }

        /// <summary>An order with pump service for today or tomorrow cannot be cancelled without the pump charge.</summary>
        public bool PayBomb(JsonNode b)
        {
            var o = WxOrderOf(b);
            if (!string.Equals(o.Pump, "NO", StringComparison.OrdinalIgnoreCase) && o.Start.Date <= DateTime.Today.AddDays(1))
                throw new Reply(456, $"El pedido {o.Number} tiene servicio de bomba programado para el {o.Start:dd/MM/yyyy}. Cancelarlo con menos de un día de anticipación genera el cobro del servicio de bomba; comunícate con el centro de programación.");
            return true;
        }

        WxOrder Manageable(JsonNode b, string action, string verb)
        {
            var o = WxOrderOf(b);
            if (o.Blocked) throw new Reply(455, $"ORDER_BLOCKED: el pedido {o.Number} está siendo utilizado por el centro de programación.");
            if (!Allows(o, action)) throw new Reply(455, $"El pedido {o.Number} no se puede {verb} en estado {State(o)}.");
            return o;
        }

        public object CancelWelronex(JsonNode b)
        {
            var o = Manageable(b, "cancel", "cancelar");
            PayBomb(b);
            var cause = D.CancelCauses.FirstOrDefault(c => c.Code == b.S("CauseCode")?.Trim()) ?? throw new Reply(422, "Selecciona la causa de la cancelación.");
            (o.State, o.Cause, o.Comments) = ("CANCELADO", cause.Code, b.S("Comments")?.Trim());
            return new { OrderNumber = o.Number, o.State };
        }

        /// <summary>A confirmed order waits for dispatch (a wallet hold, "/POR CARTERA", stays).</summary>
        public bool ConfirmWelronex(JsonNode b)
        {
            var o = Manageable(b, "confirm", "confirmar");
            (o.State, o.Comments) = (o.State.Replace("POR CONFIRMAR", "POR DESPACHAR"), b.S("Comments")?.Trim());
            return true;
        }

        public object CancelCauses() => D.CancelCauses.Select(c => new { c.Code, c.Description }).ToList();

        /// <summary>The mixer's reports (frames timed from server start) up to now, within the last StrSegSepstring minutes of the newest.</summary>
        public object WelronexGps(JsonNode b)
        {
            string plate = b.S("Plate")?.Trim(), job = b.S("JobCode")?.Trim();
            var at = b.T("InitHour");
            var trip = D.WelronexOrders.Where(o => string.IsNullOrEmpty(job) || o.Project == job).SelectMany(o => o.Trips)
                .Where(t => t.Mixer == plate && t.Frames.Count > 0).OrderBy(t => at == null ? 0 : Math.Abs((t.Time - at.Value).TotalMinutes)).FirstOrDefault()
                ?? throw new Reply(404, $"No hay reportes GPS del mixer {plate}.");
            var seen = trip.Frames.Select(f => (Frame: f, Time: started.AddMinutes(f.Minutes))).Where(f => f.Time <= DateTime.Now).ToList();
            if (seen.Count == 0) throw new Reply(404, $"El mixer {plate} aún no reporta su posición.");
            var from = seen.Max(f => f.Time).AddMinutes(-(int.TryParse(b.S("StrSegSepstring"), out var w) && w > 0 ? w : 60));
            return new { GPSMixer = seen.Where(f => f.Time >= from).OrderBy(f => f.Time).Select(f => new { Fecha = f.Time, Latitud = f.Frame.Lat, Longitud = f.Frame.Lng }).ToList() };
        }

        /// <summary>Invoices by NIT, client, project (a client code as JobCode means all its projects), number and dates, in pages.</summary>
        public object WelronexInvoices(JsonNode b, int page, int size, string baseUrl)
        {
            string nit = b.S("Nit")?.Trim(), client = b.S("CustomerCode")?.Trim(), job = b.S("JobCode")?.Trim(), bill = b.S("BillNumber")?.Trim();
            DateTime? ef = b.T("EmisionFromDate"), eu = b.T("EmisionUntilDate"), xf = b.T("ExpirationFromDate"), xu = b.T("ExpirationUntilDate");
            bool In(int days, DateTime? from, DateTime? to) => (from == null || Today.AddDays(days) >= from.Value.Date) && (to == null || Today.AddDays(days) <= to.Value.Date);
            var list = D.WelronexInvoices.Select(i => (I: i, P: Project(i.Project))).Where(x => x.P != null
                    && (string.IsNullOrEmpty(nit) || x.P.Nit == nit) && (string.IsNullOrEmpty(client) || x.P.Client == client)
                    && (string.IsNullOrEmpty(job) || x.P.Code == job || x.P.Client == job)
                    && (string.IsNullOrEmpty(bill) || x.I.Number.Contains(bill, StringComparison.OrdinalIgnoreCase))
                    && In(x.I.EmittedDays, ef, eu) && In(x.I.DueDays, xf, xu))
                .OrderByDescending(x => x.I.EmittedDays).ToList();
            return Paged(list, page, size, x => new
            {
                BillNumber = x.I.Number, BillNumberSAP = "91" + new string(x.I.Number.Where(char.IsDigit).ToArray()), x.P.Nit, CustomerCode = x.P.Client,
                JobCode = x.P.Code, EmisionDate = Today.AddDays(x.I.EmittedDays), ExpirationDate = Today.AddDays(x.I.DueDays), x.I.Value, AccountPorcIva = 19.0,
                PdfLink = $"{baseUrl}/files/factura/{x.I.Number}.pdf"
            });
        }

        public string WelronexInvoicePdfUrl(string number, string baseUrl) =>
            D.WelronexInvoices.Any(i => i.Number == number?.Trim()) ? $"{baseUrl}/files/factura/{number.Trim()}.pdf" : throw new Reply(404, $"No se encontró la factura {number}.");

        /// <summary>The wallet of a Welronex client: the unpaid invoices of its projects against its credit limit.</summary>
        object WelronexPurse(string client)
        {
            if (!D.WelronexProjects.Any(p => p.Client == client)) throw new Reply(404, "No se encontró información de cartera para el cliente.");
            var open = D.WelronexInvoices.Where(i => !i.Paid && Project(i.Project)?.Client == client).Select(i => (i.DueDays, i.Value)).ToList();
            return PurseDto(open, 0, 0, 0, D.CreditLimits.GetValueOrDefault(client));
        }

        byte[] WelronexInvoicePdf(string number)
        {
            var i = D.WelronexInvoices.FirstOrDefault(x => x.Number == number) ?? throw new Reply(404, "Factura no encontrada", true);
            var p = Project(i.Project);
            return Pdf($"Factura electrónica {i.Number}", new[] { $"Cliente: {Company(p.Nit)} ({p.Client})", $"Obra: {p.Name} ({p.Code})", $"NIT: {p.Nit}",
                $"Fecha de emisión: {Today.AddDays(i.EmittedDays):dd/MM/yyyy}", $"Fecha de vencimiento: {Today.AddDays(i.DueDays):dd/MM/yyyy}", $"Valor: $ {Money(i.Value)}" });
        }
    }
}
