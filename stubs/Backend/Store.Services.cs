// Stand-in for the company's HTTP services: sign-in and users, accounts, invoices, wallet,
// payments, complaints, scheduling, addresses, alerts and contact requests.
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Backend
{
    public partial class Store
    {
        // ---------------------------------------------------------------- sign-in and users

        string Company(string nit) => D.Companies.FirstOrDefault(c => c.Nit == nit)?.Name ?? "";

        public object SignIn(JsonNode b)
        {
            string email = (b.S("UserName") ?? b.S("Email"))?.Trim(), password = b.S("Password");
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password)) throw new Reply(422, "Ingresa tu usuario y tu contraseña.");
            var u = D.Users.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
            if (u == null || u.Password != password) throw new Reply(404, "El usuario o la contraseña no son correctos.");
            if (u.Disabled) throw new Reply(421, "Tu cuenta está deshabilitada.");
            var access = u.Access[0];
            object Token(string app)
            {
                var token = Convert.ToHexString(Guid.NewGuid().ToByteArray());
                tokens[token] = (u, access.Nit);
                return new { AccessToken = token, TokenType = "Bearer", ExpiresIn = "86400", RoleList = string.Join(",", access.Roles.GetValueOrDefault(app ?? "") ?? new()), Code = "200", TokenSerial = token[..8] };
            }
            return new
            {
                Token = Token(CementId), TokenWelronexo = Token(WelronexId), TokenLogin = Token(null),
                User = UserInfo(u, access.Nit),
                Companies = u.Access.Select(a => new { a.Nit, CompanyName = Company(a.Nit) }).ToList()
            };
        }

        static string TokenOf(string authorization) => authorization?.Replace("Bearer", "").Trim() ?? "";

        public (User User, string Nit) Session(string authorization) =>
            tokens.TryGetValue(TokenOf(authorization), out var s) && !s.User.Disabled ? s : throw new Reply(401, "Sesión no válida.", true);

        /// <summary>The NIT the app has selected (User-Access-Selected-Nit) when the user has access to it, else the session's.</summary>
        public string NitOf((User User, string Nit) s, string selected) => s.User.Access.Any(a => a.Nit == selected?.Trim()) ? selected.Trim() : s.Nit;

        public object UserInfo(User u, string nit) => new
        {
            userId = u.UserId, email = u.Email, name = u.Name, lastName = u.LastName, phone = u.Phone, nit, documentNumber = u.Document,
            cityId = u.CityId, zone = u.Zone, cityName = u.CityName,
            rolesList = Roles(u, nit), rolesListMultiNit = u.Access.SelectMany(a => Roles(u, a.Nit)).ToList(),
            userProfile = new
            {
                validateState = 0, hasWelronexo = Has(u, nit, WelronexId), hasCemento = Has(u, nit, CementId), hasFacturacion = Has(u, nit, CementId, 5),
                hasOldAppSac = false, hasLogLoginCementoApp = true, hasLogLoginWelronexoApp = true, businessType = 0,
                nameOfUser = $"{u.Name} {u.LastName}", companyName = Company(nit)
            },
            updateDate = (DateTime?)null
        };

        bool Has(User u, string nit, string app, int section = 0) =>
            u.Access.FirstOrDefault(a => a.Nit == nit)?.Roles.GetValueOrDefault(app) is List<int> s && (section == 0 ? s.Count > 0 : s.Contains(section));

        /// <summary>Every role of both applications for the NIT, enabled where the user holds it (RoleDTO shape).</summary>
        List<object> Roles(User u, string nit, string appId = null) => D.Applications.Where(a => appId == null || a.Id == appId).SelectMany(app => app.Roles.Select((r, i) => (object)new
        {
            r.RoleId, r.Name, General = false, Enable = u != null && Has(u, nit, app.Id, r.SectionId), ApplicationId = app.Id, ApplicationName = app.Name,
            r.SectionId, Order = i + 1, Nit = nit, CompanyName = Company(nit), Selected = false
        })).ToList();

        /// <summary>The portal applications with their terms and every role, enabled where the signed-in user holds it for the NIT.</summary>
        public object Applications(string authorization, string selectedNit)
        {
            var session = tokens.GetValueOrDefault(TokenOf(authorization));
            string nit = session.User == null ? null : NitOf(session, selectedNit);
            return D.Applications.Select(a => new { ApplicationIdentifier = a.Id, a.Name, TermsAndConditions = a.Terms, RoleList = Roles(session.User, nit, a.Id) }).ToList();
        }

        public bool RequestAccess(JsonNode b)
        {
            var requests = b.Items();
            if (requests.Count == 0) throw new Reply(422, "La solicitud no tiene permisos.");
            foreach (var r in requests)
            {
                if (!D.Users.Any(u => string.Equals(u.Email, r.S("UserName"), StringComparison.OrdinalIgnoreCase)))
                    throw new Reply(404, "El usuario de la solicitud no existe.");
                if (r.L("RolesList").Count == 0) throw new Reply(422, "Selecciona al menos un permiso.");
                string app = r.S("ApplicationIdentifier");
                if (!D.Applications.Any(a => string.Equals(a.Id, app, StringComparison.OrdinalIgnoreCase) || string.Equals(a.WebId, app, StringComparison.OrdinalIgnoreCase)))
                    throw new Reply(422, "La aplicación de la solicitud no existe.");
                if (D.Companies.All(c => c.Nit != r.S("Nit")?.Trim())) throw new Reply(404, "El NIT de la solicitud no está registrado.");
                permissionRequests.Add(r.DeepClone());
            }
            return true;
        }

        /// <summary>Disables the signed-in account when the password is right; its sessions end.</summary>
        public bool DisableAccount(User u, string password)
        {
            if (u.Password != password) return false;
            u.Disabled = true;
            foreach (var t in tokens.Where(t => t.Value.User == u).Select(t => t.Key).ToList()) tokens.Remove(t);
            return true;
        }

        public object VerifyNit(JsonNode b)
        {
            var c = D.Companies.FirstOrDefault(x => x.Nit == b.S("Nit")?.Trim()) ?? throw new Reply(404, "El NIT no está registrado.");
            return new { c.Nit, c.Name };
        }

        // ---------------------------------------------------------------- accounts

        public object Accounts(JsonNode b, bool ordered)
        {
            string nit = b.S("NIT")?.Trim();
            var list = D.Accounts.Where(a => A(a, "NIT") == nit).Select(a =>
            {
                var copy = (JsonObject)a.DeepClone();
                copy["NumberOfOrders"] = D.Orders.Count(o => o.ShipTo == A(a, "CLIENTE") || o.SoldTo == A(a, "CLIENTE"));
                return copy;
            });
            if (ordered) list = list.OrderByDescending(a => (int)a["NumberOfOrders"]).ThenBy(a => A(a, "CLIENTE"));
            return list.ToList();
        }

        // ---------------------------------------------------------------- invoices, wallet, payments

        IEnumerable<Invoice> InvoicesOf(string client) => D.Invoices.Where(i => i.Client == client || Parent(i.Client) == client);

        public object Invoices(JsonNode b, int page, int size)
        {
            string nit = b.S("Nit")?.Trim(), client = b.S("ClientCode")?.Trim(), bill = b.S("BillNumber")?.Trim();
            DateTime? ef = b.T("EmisionFromDate"), eu = b.T("EmisionUntilDate"), xf = b.T("ExpirationFromDate"), xu = b.T("ExpirationUntilDate");
            var list = (string.IsNullOrEmpty(client) ? D.Invoices : InvoicesOf(client))
                .Where(i => (string.IsNullOrEmpty(nit) || Nit(i.Client) == nit) && (string.IsNullOrEmpty(bill) || i.Number.Contains(bill, StringComparison.OrdinalIgnoreCase)))
                .Where(i => (ef == null || Today.AddDays(i.EmittedDays) >= ef.Value.Date) && (eu == null || Today.AddDays(i.EmittedDays) <= eu.Value.Date))
                .Where(i => (xf == null || Today.AddDays(i.DueDays) >= xf.Value.Date) && (xu == null || Today.AddDays(i.DueDays) <= xu.Value.Date))
                .OrderByDescending(i => i.EmittedDays).ToList();
            return Paged(list, page, size, i => new
            {
                BillNumber = i.Number, BillNit = Nit(i.Client), BillClientCode = i.Client, BillDueDate = Today.AddDays(i.DueDays),
                BillBroadcastDate = Today.AddDays(i.EmittedDays), BillValue = i.Value, AccountName = Name(i.Client),
                AccountPorcIva = IvaPct(i.Client), BillNumberSAP = "90" + new string(i.Number.Where(char.IsDigit).ToArray())
            });
        }

        /// <summary>One page of a list in the paging envelope (Header, Data, TotalCount, TotalPages, PagingParameters).</summary>
        static object Paged<T>(List<T> list, int page, int size, Func<T, object> map)
        {
            size = Math.Max(1, size);
            page = Math.Max(1, page);
            return new
            {
                Header = Program.Header(200, ""), Data = list.Skip((page - 1) * size).Take(size).Select(map).ToList(),
                TotalCount = list.Count, TotalPages = (list.Count + size - 1) / size, PagingParameters = new { PageNumber = page, PageSize = size }
            };
        }

        public string InvoicePdfUrl(string number, string baseUrl) =>
            D.Invoices.Any(i => i.Number == number?.Trim()) ? $"{baseUrl}/files/factura/{number.Trim()}.pdf" : throw new Reply(404, $"No se encontró la factura {number}.");

        public byte[] InvoicePdf(string number)
        {
            var i = D.Invoices.FirstOrDefault(x => x.Number == number);
            if (i == null) return WelronexInvoicePdf(number);
            return Pdf($"Factura electrónica {i.Number}", new[] { $"Cliente: {Name(i.Client)} ({i.Client})", $"NIT: {Nit(i.Client)}",
                $"Fecha de emisión: {Today.AddDays(i.EmittedDays):dd/MM/yyyy}", $"Fecha de vencimiento: {Today.AddDays(i.DueDays):dd/MM/yyyy}",
                $"Valor: $ {Money(i.Value)}", i.Paid ? "Estado: pagada" : "Estado: pendiente de pago" });
        }

        public object Purse(JsonNode b)
        {
            string client = Parent(b.S("ClientCode"));
            if (Account(client) == null) return WelronexPurse(client);
            var orders = D.Orders.Where(o => o.SoldTo == client).ToList();
            double Value(Func<Order, Line, double> qty) => orders.Sum(o => o.Lines.Sum(l => Amount(o, l, qty(o, l)).Total));
            double pending = Value((o, l) => Tracking(o, l) is var t ? t.Pending - t.Scheduled : 0);
            double scheduled = Value((o, l) => Tracking(o, l).Scheduled);
            double unbilled = Value((o, l) => o.Created.Month == Today.Month && o.Created.Year == Today.Year && Tracking(o, l) is var t ? t.Delivered + t.Dispatched + t.Loading : 0);
            return PurseDto(InvoicesOf(client).Where(i => !i.Paid).Select(i => (i.DueDays, i.Value)).ToList(), pending, scheduled, unbilled, D.CreditLimits.GetValueOrDefault(client));
        }

        /// <summary>The wallet: unpaid invoices (days to due, value) by age, the orders not billed yet and what is left of the credit limit.</summary>
        static object PurseDto(List<(int DueDays, double Value)> open, double pending, double scheduled, double unbilled, double limit)
        {
            double Age(int from, int to) => open.Where(i => -i.DueDays >= from && -i.DueDays <= to).Sum(i => i.Value);
            double purse = open.Sum(i => i.Value), quota = limit - purse - pending - scheduled - unbilled;
            return new
            {
                Age_1_15 = Money(Age(1, 15)), Age_16_30 = Money(Age(16, 30)), Age_31_60 = Money(Age(31, 60)), Age_61_90 = Money(Age(61, 90)),
                Age_91_120 = Money(Age(91, 120)), Age_121_360 = Money(Age(121, 360)), AgeMore360 = Money(Age(361, int.MaxValue)),
                AgeCurrent = Money(Age(int.MinValue, 0)), PendingOrders = Money(pending), DispatchedUnbilled = Money(unbilled),
                ProgrammedNotInvoiced = Money(scheduled), PurseTotal = Money(purse), PastDuePortfolio = Money(Age(1, int.MaxValue)),
                AvailableQuota = Money(quota), CreditAvailable = Money(Math.Max(0, quota))
            };
        }

        public object Advances(JsonNode b)
        {
            string client = Parent(b.S("ClientCode"));
            return D.Advances.Where(a => a.Client == client || Parent(a.Client) == client).OrderByDescending(a => a.Days).Select(a => new
            {
                DateAdvance = Today.AddDays(a.Days).ToString("dd/MM/yyyy", Inv), DocumentNumber = a.Document, AdvancePaymen = Money(a.Amount), Balance = Money(a.Balance)
            }).ToList();
        }

        List<string> StatementLines(string client) => InvoicesOf(client).Where(i => !i.Paid).OrderBy(i => i.DueDays)
            .Select(i => $"{i.Number}\t{Today.AddDays(i.EmittedDays):dd/MM/yyyy}\t{Today.AddDays(i.DueDays):dd/MM/yyyy}\t{Math.Max(0, -i.DueDays)}\t{Money(i.Value)}").ToList();

        public byte[] StatementPdf(string clientCode)
        {
            string client = Parent(clientCode);
            if (Account(client) == null) throw new Reply(404, "Cliente no encontrado", true);
            return Pdf($"Estado de cuenta {Name(client)}", new[] { $"Cliente: {client}   NIT: {Nit(client)}   Fecha: {Today:dd/MM/yyyy}", "",
                "Factura   Emisión   Vencimiento   Días vencida   Valor" }.Concat(StatementLines(client).Select(l => l.Replace("\t", "   "))));
        }

        public byte[] StatementXls(string clientCode)
        {
            string client = Parent(clientCode);
            if (Account(client) == null) throw new Reply(404, "Cliente no encontrado", true);
            var text = "Factura\tEmisión\tVencimiento\tDías vencida\tValor\n" + string.Join("\n", StatementLines(client)) + "\n";
            return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(text)).ToArray();
        }

        public object CreatePayment(JsonNode b, string baseUrl)
        {
            var payment = b.P("Payment");
            double total = payment.P("Amount").D("Total");
            var documents = payment.L("Detail").Select(d => d.S("DocumentNumber")).Where(d => !string.IsNullOrEmpty(d)).ToList();
            if (total <= 0) throw new Reply(422, "El valor a pagar debe ser mayor a cero.");
            if (documents.Count == 0) throw new Reply(422, "El pago no tiene documentos.");
            var reference = payment.S("Reference") ?? Guid.NewGuid().ToString()[..23];
            var url = $"{baseUrl}/checkout/{Uri.EscapeDataString(reference)}";
            foreach (var d in documents)
                payments.Add(new Payment { Reference = reference, Document = d, Nit = b.P("Account").S("AccountNIT"), Value = total, Url = url, Date = DateTime.Now });
            return url;
        }

        public string Checkout(string reference)
        {
            var list = payments.Where(p => p.Reference == reference).ToList();
            if (list.Count == 0) throw new Reply(404, "Pago no encontrado", true);
            return $"<html><body><h1>Pago {System.Net.WebUtility.HtmlEncode(reference)}</h1><p>Documentos: {string.Join(", ", list.Select(p => p.Document))}</p>" +
                $"<p>Valor: $ {Money(list[0].Value)}</p><p>Estado: pendiente de confirmación de la entidad financiera.</p></body></html>";
        }

        public object PaymentStatus(string document)
        {
            var number = document?.Trim();
            var p = payments.LastOrDefault(x => x.Document == number);
            // A paid invoice answers an approved transaction (state 1); the app takes any state but 3, 6 and 7 as paid.
            if (p == null && (D.Invoices.Any(i => i.Paid && i.Number == number) || D.WelronexInvoices.Any(i => i.Paid && i.Number == number)))
                return new { TransactionState = 1, Reference = number };
            return p == null ? null : new { TransactionState = p.State, p.Reference };
        }

        public object PaymentHistory(JsonNode b)
        {
            string nit = b.S("AccountNIT")?.Trim();
            return new
            {
                CustomerCode = D.Accounts.FirstOrDefault(a => A(a, "NIT") == nit) is JsonObject a ? A(a, "CLIENTE") : "", Nit = nit,
                History = payments.Where(p => p.Nit == nit).Select(p => new
                {
                    AuthorizationNumber = "", p.Date, PaymentReference = p.Reference, TransactionDate = Iso(p.Date), TransactionState = "PENDIENTE",
                    TransactionStateCod = p.State.ToString(), Value = p.Value, OrderNumber = p.Document, Reference = p.Reference
                }).ToList()
            };
        }

        // ---------------------------------------------------------------- complaints

        object ComplaintDto(Complaint c)
        {
            var r = D.ComplaintReasons.FirstOrDefault(x => x.Id == c.ReasonId) ?? new Reason();
            return new
            {
                ComplaintId = c.Id, AccountId = c.Nit, ClientId = c.Client, c.OrderNumber, OrderDate = c.OrderDate, CreateDate = c.Created, EditDate = "",
                c.Detail, ComplaintOrigin = "App", ComplaintReasonId = c.ReasonId, PhoneNumber = c.Phone, ComplaintStatus = c.Status, c.Email, Reason = r.Subject,
                ComplaintReason = new
                {
                    ComplaintReasonId = r.Id, Reason = r.Subject, r.Subject, r.Category, r.Product, r.ProductType, Nivel = r.Level, r.Element, ComplaintNotificationList = ""
                }
            };
        }

        public object ComplaintHistory(JsonNode b)
        {
            var f = b.P("Filter");
            string nit = f.S("AccountId")?.Trim(), client = f.S("ClientId")?.Trim(), id = f.S("ComplaintId")?.Trim();
            DateTime? from = ParseDate(f.S("StartDate")?.TrimEnd('Z')), to = ParseDate(f.S("EndDate")?.TrimEnd('Z'));
            return D.Complaints.Where(c => (string.IsNullOrEmpty(nit) || c.Nit == nit) && (string.IsNullOrEmpty(client) || c.Client == client || Parent(c.Client) == client)
                    && (string.IsNullOrEmpty(id) || c.Id == id) && (from == null || c.Created.Date >= from.Value.Date) && (to == null || c.Created.Date <= to.Value.Date))
                .OrderByDescending(c => c.Created).Select(ComplaintDto).ToList();
        }

        public object ComplaintProducts() => D.ComplaintReasons.Select(r => r.Product).Distinct().ToList();

        public object ComplaintCategories(string product) =>
            D.ComplaintReasons.Where(r => r.Product == product?.Trim()).Select(r => r.Category).Distinct().ToList();

        public object ComplaintSubjects(string product, string category) => D.ComplaintReasons
            .Where(r => r.Product == product?.Trim() && r.Category == category?.Trim()).Select(r => new { ComplaintSubjectId = r.Id, r.Subject }).ToList();

        public object NewComplaint(JsonNode b)
        {
            var account = Account(b.S("ClientId")) ?? throw new Reply(404, "Selecciona el proyecto del reclamo.");
            var reason = D.ComplaintReasons.FirstOrDefault(r => r.Id == b.I("ComplaintSubjectId")) ?? throw new Reply(404, "Selecciona el asunto del reclamo.");
            if (string.IsNullOrWhiteSpace(b.S("Detail"))) throw new Reply(422, "Describe el motivo de tu reclamo.");
            var last = D.Complaints.Select(c => int.TryParse(c.Id[3..], out var n) ? n : 0).DefaultIfEmpty(0).Max();
            var c = new Complaint
            {
                Id = $"RC-{last + 1:000000}", Nit = A(account, "NIT"), Client = A(account, "CLIENTE"), OrderNumber = "", Detail = b.S("Detail").Trim(),
                Status = "Radicado", Phone = b.S("PhoneNumber"), Email = b.S("Email"), ReasonId = reason.Id, Created = DateTime.Now, OrderDate = DateTime.Today
            };
            D.Complaints.Add(c);
            return ComplaintDto(c);
        }

        // ---------------------------------------------------------------- scheduling (pickup of bagged orders)

        public object TransportInfo(JsonNode b)
        {
            string soldTo = OrderOf(b.S("codSol"))?.SoldTo, shipTo = b.S("codDest")?.Trim();
            var t = D.Transport.FirstOrDefault(x => x.Client == soldTo) ?? D.Transport.FirstOrDefault(x => x.Client == Parent(shipTo)) ?? new Transport();
            bool all = b.B("isGetDisableAndEnbleDriversAndVehicles");
            return new
            {
                petitionerCode = b.S("codSol"), receiverCode = shipTo, societyId = "1000",
                vehicles = t.Vehicles.Where(v => all || v.Status == 1).Select(v => new
                {
                    plate = v.Plate, trailerId = v.Trailer, emptyWeight = v.EmptyWeight, capacity = v.Capacity, status = v.Status,
                    configurationCode = v.Configuration, deliveryConfirm = "", trackingCompanyCode = ""
                }).ToList(),
                drivers = t.Drivers.Where(d => all || d.Status == 1).Select(d => new { ucrCode = d.Id, driverId = d.Id, driverName = d.Name, status = d.Status }).ToList()
            };
        }

        public object NextDays(int count)
        {
            var days = new List<string>();
            for (var d = NextWorking(DateTime.Today); days.Count < Math.Max(1, count); d = NextWorking(d.AddDays(1))) days.Add(Day(d));
            return days;
        }

        IEnumerable<Booking> LiveBookings => D.Bookings.Where(x => x.Status == "confirmed" || x.HeldUntil > DateTime.Now);

        object BookingDto(Booking x) => new
        {
            SchedulerId = x.Id, StartDate = x.Start, EndDate = x.Start.AddHours(1), Incoterm = "RET", Subsidiary = PlantOf(x.Plant).Name,
            CustomerCode = x.SoldTo, AddressCode = x.ShipTo, CodUsr = "", x.UnloadType, x.Plate, x.Driver, x.DriverName, x.Trailer, x.Dock,
            Products = x.Items.Select(i => new { Pos = int.TryParse(i.Pos, out var p) ? p : 0, ProductCode = i.Code.ToString(), i.Order, DeliveryDate = x.Start, Qty = i.Qty }).ToList()
        };

        public object ActiveSchedules(JsonNode b)
        {
            var day = (b.T("Date") ?? DateTime.Today).Date;
            string soldTo = b.S("CodSolicitante")?.Trim();
            return D.Bookings.Where(x => x.Status == "confirmed" && x.Start.Date == day && x.SoldTo == soldTo).OrderBy(x => x.Start).Select(BookingDto).ToList();
        }

        public object AvailableSchedules(JsonNode b)
        {
            var plant = PlantOf(b.S("PlantCenter") ?? OrderOf(b.S("OrderNumber"))?.Lines.FirstOrDefault()?.Plant);
            var day = (b.T("ConsultationDate") ?? DateTime.Today).Date;
            string client = b.S("Client")?.Trim();
            var segments = new List<object>();
            for (int h = plant.ScheduleFrom; h < plant.ScheduleTo; h++)
            {
                var start = day.AddHours(h);
                var taken = LiveBookings.Where(x => x.Plant == plant.Code && x.Start == start).ToList();
                var mine = taken.FirstOrDefault(x => x.Status == "held" && x.SoldTo == client);
                var dock = mine?.Dock ?? plant.Docks.FirstOrDefault(d => taken.All(x => x.Dock != d)) ?? "";
                segments.Add(new
                {
                    SegmentID = h, StartDate = start, EndDate = start.AddHours(1), StartHour = $"{h:00}:00", EndHour = $"{h + 1:00}:00",
                    Busy = mine == null && (dock == "" || start <= DateTime.Now || !Working(day)), PreSchedule = mine != null,
                    Schedule = mine == null ? null : new { AppId = mine.Id, AppDateFrom = start, AppDateTo = start.AddHours(1), AppState = 1 }, Dock = dock
                });
            }
            return new { PlantCenter = plant.Code, Partnership = "1000", Client = client, Message = Working(day) ? "" : "El día seleccionado no es hábil.", AvailabilitySegments = segments };
        }

        /// <summary>Holds (C), moves (M) or releases (L) a slot for three minutes while the booking is confirmed.</summary>
        public object CheckSchedule(JsonNode b)
        {
            string type = b.S("Type"), id = b.S("IdBooking");
            var held = D.Bookings.FirstOrDefault(x => x.Id.ToString() == id && x.Status == "held");
            if (type == "L")
            {
                if (held != null) D.Bookings.Remove(held);
                return new { IdBooking = id, OperationMessage = "La franja fue liberada.", OperationResult = 1 };
            }
            var plant = PlantOf(b.S("PlantCenter"));
            var start = b.T("DateFrom") ?? DateTime.Now;
            var taken = LiveBookings.Where(x => x.Plant == plant.Code && x.Start == start && x != held).ToList();
            var dock = plant.Docks.FirstOrDefault(d => d == b.S("Dock") && taken.All(x => x.Dock != d)) ?? plant.Docks.FirstOrDefault(d => taken.All(x => x.Dock != d));
            if (dock == null || start <= DateTime.Now)
                return new { IdBooking = (string)null, OperationMessage = "La franja seleccionada ya no está disponible.", OperationResult = 0 };
            var booking = held ?? new Booking { Id = D.Bookings.Select(x => x.Id).DefaultIfEmpty(500).Max() + 1, Status = "held" };
            booking.Plant = plant.Code; booking.SoldTo = b.S("AddressCode")?.Trim(); booking.ShipTo = b.S("Client")?.Trim(); booking.Start = start;
            booking.Dock = dock; booking.UnloadType = b.S("UnloadType"); booking.HeldUntil = DateTime.Now.AddMinutes(3);
            booking.Items = b.L("Products").Select(p => new BookingItem { Order = p.S("OrderNumber"), Pos = p.S("Position"), Code = long.TryParse(p.S("ProductCode"), out var c) ? c : 0, Qty = p.D("Quantity") }).ToList();
            if (held == null) D.Bookings.Add(booking);
            return new { IdBooking = booking.Id.ToString(), OperationMessage = $"Franja de las {start:HH:mm} reservada por 3 minutos.", OperationResult = 1 };
        }

        public object ConfirmSchedule(JsonNode b)
        {
            object Refused(string message) => new { Message = message, TransactionNumber = (string)null, Type = 2 };
            var booking = D.Bookings.FirstOrDefault(x => x.Id.ToString() == b.S("IdBooking") && x.Status == "held" && x.HeldUntil > DateTime.Now);
            if (booking == null) return Refused("La reserva de la franja venció. Selecciona de nuevo la hora.");
            var products = b.L("Products").Count > 0 ? b.L("Products") : b.L("ProductsPresentation");
            var items = products.SelectMany(p => p.L("ComboDetails").Count > 0 ? p.L("ComboDetails") : new List<JsonNode> { p })
                .Where(p => p.D("Quantity") > 0).Select(p => new BookingItem { Order = p.S("Order"), Pos = p.S("Position"), Code = long.TryParse(p.S("ProductCode"), out var c) ? c : 0, Qty = p.D("Quantity") }).ToList();
            if (items.Count == 0) return Refused("Indica las cantidades a agendar.");
            foreach (var i in items)
            {
                var o = OrderOf(i.Order);
                var l = o?.Lines.FirstOrDefault(x => x.Pos == i.Pos);
                if (l == null) return Refused($"El producto {i.Code} del pedido {i.Order} no existe.");
                var t = Tracking(o, l);
                if (i.Qty > t.Pending - t.Scheduled) return Refused($"La cantidad a agendar del pedido {o.Number} supera la pendiente ({Num(t.Pending - t.Scheduled)}).");
            }
            booking.Status = "confirmed";
            booking.Plate = b.S("Plate"); booking.Trailer = b.S("Trailer"); booking.Driver = b.S("Driver"); booking.DriverName = b.S("DriverName"); booking.Items = items;
            foreach (var g in items.GroupBy(i => i.Order))
            {
                var o = OrderOf(g.Key);
                o.Trips.Add(new Trip
                {
                    Remission = "", Plate = booking.Plate, Driver = booking.DriverName, Agent = "", Plant = booking.Plant, Date = booking.Start, Hour = booking.Start.ToString("HH:mm", Inv),
                    Status = 0, ScheduleId = booking.Id, Items = g.Select(i => new TripItem { Pos = i.Pos, Qty = i.Qty }).ToList()
                });
            }
            return new
            {
                Message = $"Agendamiento confirmado para el {booking.Start:dd/MM/yyyy} a las {booking.Start:HH:mm} en {PlantOf(booking.Plant).Name}, {booking.Dock}.",
                TransactionNumber = booking.Id.ToString(), Type = 1
            };
        }

        // ---------------------------------------------------------------- addresses

        public object Zones() => D.Zones.Select(z => new { CodeZona = z.Code, DescriptionZone = z.Description, NameZone = z.Name }).ToList();

        public object Departments() => D.Departments.Select(d => new { IdDepartement = d.Id, NameDepartement = d.Name }).ToList();

        public object Cities(JsonNode b) => D.Cities.Where(c => c.Dept.ToString() == b.S("IdDepartaments")?.Trim())
            .Select(c => new { ZipCode = c.Zip, ShortNameCities = c.Short, NameCities = c.Name }).ToList();

        public object Localities(JsonNode b) => D.Localities.Where(l => l.City == b.S("IdCities")?.Trim())
            .Select(l => new { ZipCodeLocation = l.Zip, NameLocation = l.Name }).ToList();

        static readonly Dictionary<string, string> StreetTypes = new(StringComparer.OrdinalIgnoreCase)
        {
            ["calle"] = "CL", ["cl"] = "CL", ["carrera"] = "KR", ["cra"] = "KR", ["kr"] = "KR", ["cr"] = "KR", ["avenida"] = "AV", ["av"] = "AV",
            ["avenida calle"] = "AC", ["ac"] = "AC", ["avenida carrera"] = "AK", ["ak"] = "AK", ["transversal"] = "TV", ["tv"] = "TV",
            ["diagonal"] = "DG", ["dg"] = "DG", ["autopista"] = "AU", ["au"] = "AU"
        };

        static readonly Regex AddressFormat = new(@"^\s*(avenida calle|avenida carrera|[a-z]+)\.?\s*(\d+\s*[a-z]?(?:\s*bis)?)\s*(?:#|no\.?|n°)?\s*(\d+\s*[a-z]?)\s*-?\s*(\d+)\s*$", RegexOptions.IgnoreCase);

        /// <summary>Checks a Colombian street address ("Calle 10 # 20-30") or, with the flag false, the complement.</summary>
        public object ValidateAddress(JsonNode b)
        {
            var parts = b.L("Addresses").Select(x => x.ToString()).ToList();
            bool isAddress = parts.Count < 3 || !string.Equals(parts[2], "false", StringComparison.OrdinalIgnoreCase);
            string text = (isAddress ? parts.ElementAtOrDefault(0) : parts.ElementAtOrDefault(1))?.Trim() ?? "";
            if (!isAddress)
            {
                var complement = Regex.Replace(text.ToUpperInvariant(), @"\s+", " ");
                return new List<object> { new { TranslatedAddress = complement, FormatedAddress = complement, FormatedComplement = complement, Accepted = complement.Length > 0 } };
            }
            var m = AddressFormat.Match(text);
            if (!m.Success || !StreetTypes.TryGetValue(m.Groups[1].Value, out var type))
                return new List<object> { new { TranslatedAddress = "", FormatedAddress = "", FormatedComplement = "", Accepted = false } };
            string Clean(Group g) => Regex.Replace(g.Value.ToUpperInvariant(), @"\s+", " ").Trim();
            return new List<object> { new
            {
                TranslatedAddress = $"{type} {Clean(m.Groups[2])} # {Clean(m.Groups[3])} - {Clean(m.Groups[4])}",
                FormatedAddress = $"{type} {Clean(m.Groups[2])} {Clean(m.Groups[3])} {Clean(m.Groups[4])}", FormatedComplement = "", Accepted = true
            } };
        }

        /// <summary>Geocodes "department city address" against the cities of data.json (Google geocoding reply shape).</summary>
        public object Geocode(string address)
        {
            string Plain(string s) => new string((s ?? "").Normalize(NormalizationForm.FormD).Where(ch => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch) != System.Globalization.UnicodeCategory.NonSpacingMark).ToArray()).ToUpperInvariant();
            var city = D.Cities.FirstOrDefault(c => Plain(address).Contains(Plain(c.Name)));
            if (city == null) return new { results = new List<object>(), status = "ZERO_RESULTS" };
            var numbers = Regex.Matches(address, @"\d+").Select(x => int.Parse(x.Value)).ToList();
            double lat = city.Lat + (numbers.ElementAtOrDefault(0) % 100) * 0.0009, lng = city.Lng - (numbers.ElementAtOrDefault(1) % 100) * 0.0009;
            return new
            {
                results = new List<object> { new
                {
                    formatted_address = $"{address.Trim()}, {city.Name}, Colombia",
                    geometry = new { location = new { lat = Math.Round(lat, 6), lng = Math.Round(lng, 6) }, location_type = "RANGE_INTERPOLATED" },
                    place_id = $"place-{city.Zip}-{string.Join("-", numbers)}", types = new[] { "street_address" }
                } },
                status = "OK"
            };
        }

        /// <summary>Adds a delivery address (a ZCDE account under the project) and answers as the SAP creation does.</summary>
        public object CreateAddress(JsonNode b)
        {
            var parent = Account(Parent(b.S("CodeAccount"))) ?? throw new Reply(404, "Selecciona el proyecto de la dirección.");
            string address = b.S("FormatedAddress")?.Trim();
            if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(b.S("NameCities")))
                return new { CustomerId = 0, Replymessage = "La dirección y la ciudad son obligatorias.", TypeMessage = "E", Interlocutores = new { Interlocutor = new List<object>() } };
            var full = string.IsNullOrWhiteSpace(b.S("FormateComplement")) ? address : $"{address} {b.S("FormateComplement").Trim()}";
            if (D.Accounts.Any(a => A(a, "PADRE") == A(parent, "CLIENTE") && A(a, "DIRECCION1") == full && A(a, "MUNICIPIO") == b.S("NameCities").ToUpperInvariant()))
                return new { CustomerId = 0, Replymessage = "La dirección ya existe para este proyecto.", TypeMessage = "E", Interlocutores = new { Interlocutor = new List<object>() } };
            int code = D.Accounts.Where(a => A(a, "NIT") == A(parent, "NIT")).Select(a => int.TryParse(A(a, "CLIENTE"), out var n) ? n : 0).Max() + 1;
            while (Account(code.ToString()) != null) code++;
            var account = (JsonObject)parent.DeepClone();
            account["CLIENTE"] = code.ToString();
            account["PADRE"] = A(parent, "CLIENTE");
            account["TPOBUSQ"] = "ZCDE";
            account["NOMBRE"] = $"{A(parent, "NOMBRE")} - {b.S("NameLocation") ?? b.S("NameCities")}".ToUpperInvariant();
            account["DIRECCION1"] = full;
            account["MUNICIPIO"] = b.S("NameCities").ToUpperInvariant();
            account["ESTADO"] = (b.S("NameDepatement") ?? "").ToUpperInvariant();
            account["CODPOSTAL"] = b.S("IdNameLocation") ?? "";
            account["ZZLATITUD_1"] = b.D("Latitud").ToString(Inv);
            account["ZZLONGITUD_1"] = b.D("Longitud").ToString(Inv);
            D.Accounts.Add(account);
            return new
            {
                CustomerId = code, Replymessage = $"Se creó la dirección {full} con el código {code}.", TypeMessage = "S",
                Interlocutores = new
                {
                    Interlocutor = new List<object> { new { IdOrgSales = "1000", IdCanDistr = 10, IdSector = 10, IdFunctionInterloc = "WE", InterlocFunction = "Destinatario de mercancía",
                        CustomerId = code.ToString(), Direction = full, CodPostal = b.S("IdNameLocation") ?? "" } }
                }
            };
        }

        // ---------------------------------------------------------------- alerts

        public object GeneralAlert(JsonNode b)
        {
            string nit = b.S("nit")?.Trim();
            var a = D.Alerts.FirstOrDefault(x => x.Section == b.I("sectionId") && (x.Nit == null || x.Nit == nit)
                && Today.AddDays(x.StartDays) <= DateTime.Today && Today.AddDays(x.EndDays) >= DateTime.Today);
            if (a == null) return new { alertState = false, alertSectionId = b.I("sectionId") };
            return new
            {
                alertId = a.Id, alertState = true, startDate = Today.AddDays(a.StartDays), finalDate = Today.AddDays(a.EndDays), alertSectionId = a.Section,
                modalText = a.Text, modalImageUrlApp = a.Image, creationDate = Today.AddDays(a.StartDays), updateDate = (DateTime?)null,
                templateModalTypeId = a.Type, templateModalTypeName = a.Type == 1 ? "Texto" : a.Type == 2 ? "Imagen" : "Texto e imagen",
                cityName = "", zones = "", criteria = a.Nit == null ? "Todos" : "NIT", isExpirationAlert = false
            };
        }

        public object NoveltyAlerts(JsonNode b)
        {
            string center = b.S("Center"), zone = b.S("Zone");
            var products = b.L("Products");
            return new
            {
                ProductAlerts = products.Select(p => new
                {
                    ProductCode = p.S("ProductId"),
                    // By product name: the one sent (placement) or that of the code (an order's line text).
                    Message = D.NoveltyAlerts.Where(n => n.Product != null && (string.Equals(n.Product, p.S("ProductName"), StringComparison.OrdinalIgnoreCase)
                            || string.Equals(n.Product, Find(p.S("ProductId")).P?.Name, StringComparison.OrdinalIgnoreCase)))
                        .Select(n => new { n.Message, n.Days }).ToList()
                }).Where(p => p.Message.Count > 0).ToList(),
                AlertPriority = D.NoveltyAlerts.Where(n => n.Product == null && (n.Center == null || n.Center == center) && (n.Zone == null || n.Zone == zone))
                    .OrderByDescending(n => n.Priority).Select(n => new { n.Message, n.Days }).ToList()
            };
        }

        // ---------------------------------------------------------------- contact and experience

        public object RequestContact(JsonNode b)
        {
            if (string.IsNullOrWhiteSpace(b.S("Email")) && string.IsNullOrWhiteSpace(b.S("Phone")))
                throw new Reply(422, "Indica un correo o un teléfono de contacto.");
            if (string.IsNullOrWhiteSpace(b.S("MessageTitle"))) throw new Reply(422, "Indica el asunto de tu solicitud.");
            contacts.Add(b.DeepClone());
            return new { Header = Program.Header(200, "Correo enviado exitosamente"), Data = new { RequestId = contacts.Count } };
        }

        public string Score(JsonNode b)
        {
            int quality = b.I("Quality");
            if (b.P("Quality") == null || quality < 0 || quality > 10) throw new Reply(422, "Selecciona una calificación.");
            var id = string.IsNullOrEmpty(b.S("ResponseId")) ? $"R_{Guid.NewGuid():N}"[..17] : b.S("ResponseId");
            scores[id] = quality;
            return id;
        }

        /// <summary>Records a usage event (camelCase body); one without action or time is refused.</summary>
        public int DataParty(JsonNode b)
        {
            if (string.IsNullOrWhiteSpace(b.S("actionName")) || b.T("timestamp") == null) throw new Reply(400, "El evento no tiene acción o fecha.", true);
            events.Add(b.DeepClone());
            return events.Count;
        }

        // ---------------------------------------------------------------- files

        /// <summary>A one-page PDF with the given lines (Helvetica, WinAnsi).</summary>
        public static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            static string Esc(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = new StringBuilder("BT /F1 16 Tf 50 790 Td 18 TL (" + Esc(title) + ") Tj T* /F1 10 Tf 14 TL T*\n");
            foreach (var l in lines) content.Append('(').Append(Esc(l)).Append(") Tj T*\n");
            content.Append("ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                $"<< /Length {Encoding.Latin1.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var o in offsets) pdf.Append($"{o:0000000000} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }
    }
}
