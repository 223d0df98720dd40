// Stand-in for the company's HTTP services: an ASP.NET Core minimal API on 127.0.0.1 serving the
// routes the app's repositories call (paths of the code's addresses, any host), on the state kept
// by Store. Paths match without regard to case, with repeated slashes merged.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Backend
{
    /// <summary>Entry for tests: starts the backend on a URL and returns it (StopAsync/DisposeAsync end it).</summary>
    public static class Server
    {
        public static WebApplication Start(string url = Program.DefaultUrl, string dataPath = null)
        {
            var app = Program.Build(url, dataPath);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }
    }

    public static partial class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";
        static readonly JsonSerializerOptions JsonOptions = new() { PropertyNamingPolicy = null, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static void Main(string[] args)
        {
            string Arg(string name) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault()
                ?? args.FirstOrDefault(a => a.StartsWith(name + "="))?[(name.Length + 1)..];
            var url = Arg("--urls") ?? DefaultUrl;
            var app = Build(url, Arg("--data"));
            app.Start();
            Console.WriteLine($"Backend listening on {url}");
            app.WaitForShutdown();
        }

        public static object Header(int code, string message) => new { Code = code, Message = message, ContingencyStatus = "OnTime", ContingencyMessage = "" };

        static object Ok(object data) => new { Header = Header(200, ""), Data = data };

        public static WebApplication Build(string url, string dataPath)
        {
            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            var store = new Store(dataPath ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            app.Use((ctx, next) =>
            {
                ctx.Request.Path = new PathString(Regex.Replace(ctx.Request.Path.Value ?? "/", "/{2,}", "/"));
                return next(ctx);
            });
            app.UseRouting();
            Map(app, store);
            return app;
        }

        static async Task Handle(HttpContext ctx, Store store, Func<JsonNode, HttpContext, object> handler)
        {
            JsonNode body = null;
            var text = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
            try { body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text); }
            catch (JsonException) { ctx.Response.StatusCode = 400; await ctx.Response.WriteAsync("El cuerpo de la solicitud no es JSON válido."); return; }
            object result;
            try { lock (store) result = handler(body, ctx); }
            catch (Reply r) when (r.Http) { ctx.Response.StatusCode = r.Code; await ctx.Response.WriteAsync(r.Message); return; }
            catch (Reply r) { result = new { Header = Header(r.Code, r.Message) }; } // no Data: a value-type Data (bool) would not read null
            if (Environment.GetEnvironmentVariable("W2TRACE") != null) Console.Error.WriteLine($"{ctx.Request.Path}{ctx.Request.QueryString} <= {text}\n => {JsonSerializer.Serialize(result, JsonOptions)}");
            if (result is IResult file) await file.ExecuteAsync(ctx);
            else await ctx.Response.WriteAsJsonAsync(result, JsonOptions);
        }

        static int Page(HttpContext c, string key, int otherwise) => int.TryParse(c.Request.Query["pagingParameter." + key], out var n) ? n : otherwise;

        static string BaseUrl(HttpContext c) => $"{c.Request.Scheme}://{c.Request.Host}";

        static void Post(WebApplication app, Store s, string path, Func<JsonNode, HttpContext, object> f) => app.MapPost(path, ctx => Handle(ctx, s, f));

        static void Get(WebApplication app, Store s, string path, Func<JsonNode, HttpContext, object> f) => app.MapGet(path, ctx => Handle(ctx, s, f));

        /// <summary>Routes of the Welronex repositories (col/welronexo/...), added in a file of their own.</summary>
        static partial void MapWelronex(WebApplication app, Store s);

        static void Map(WebApplication app, Store s)
        {
            void Post(string path, Func<JsonNode, HttpContext, object> f) => Program.Post(app, s, path, f);
            void Get(string path, Func<JsonNode, HttpContext, object> f) => Program.Get(app, s, path, f);
            string Q(HttpContext c, string key) => c.Request.Query[key].ToString();
            string Nit(HttpContext c) => c.Request.Headers["User-Access-Selected-Nit"];

            // Sign-in (the sign-in stand-in's own: no repository of the app signs in) and the user portal.
            Post("sha/login/b2c/api/Account/Token", (b, c) => Ok(s.SignIn(b)));
            Get("sha/login/b2c/api/Account/UserInfo", (b, c) => s.Session(c.Request.Headers.Authorization) is var x ? Ok(s.UserInfo(x.User, x.Nit)) : null);
            Post("col/cement/general/api/PortalLogin/GetApplications", (b, c) => Ok(s.Applications(c.Request.Headers.Authorization, Nit(c))));
            Post("col/cement/general/api/PortalLogin/GetUserInfo", (b, c) => s.Session(c.Request.Headers.Authorization) is var x ? Ok(s.UserInfo(x.User, s.NitOf(x, Nit(c)))) : null);
            Post("col/cement/general/api/PortalLogin/RequestNitAccesWithUserNameAllApps", (b, c) => Ok(s.RequestAccess(b)));
            Post("col/shared/dataparty/api/DataParty/SendData", (b, c) => Ok(s.DataParty(b)));
            Post("sha/login/b2c/api/Account/UserDisableAccount", (b, c) =>
            {
                var ok = s.DisableAccount(s.Session(c.Request.Headers.Authorization).User, b.S("PassWord"));
                return new { data = ok, header = new { reponseCode = 200, message = ok ? "Tu cuenta fue eliminada." : "La contraseña no es correcta.", success = ok } };
            });
            Post("col/cement/general/api/PortalLogin/NitExist", (b, c) => Ok(s.VerifyNit(b)));

            // Accounts, catalogue, dates and prices.
            Post("col/cement/placeorders/api/AccountInfo/ConsultAccounts", (b, c) => Ok(s.Accounts(b, false)));
            Post("col/cement/placeorders/api/AccountInfo/ConsultAccountsOrdered", (b, c) => Ok(s.Accounts(b, true)));
            Post("col/cement/placeorders/api/AccountInfo/PayConditions", (b, c) => Ok(s.PayConditions()));
            Post("col/cement/placeorders/api/Products/GetProductsByCategory", (b, c) => Ok(s.Catalogue(b)));
            Post("col/cement/placeorders/api/Products/GetDates", (b, c) => Ok(s.Dates(b)));
            Post("col/cement/placeorders/api/Products/v0/ConsultProductPrice", (b, c) => Ok(s.Prices(b)));
            Get("col/cement/placeorders/api/Order/GetHolidays", (b, c) => Ok(s.Holidays()));
            Post("col/cement/yourorders/Api/Orders/IsFestive", (b, c) => Ok(s.IsFestive(b)));

            // Orders: place, consult, modify, cancel, dispatches.
            Post("col/cement/placeorders/api/Order/getAutorizeOrder", (b, c) => Ok(s.D.MinLoadCheck));
            Post("col/cement/general/api/Orders/getAutorizeEditOrder", (b, c) => Ok(s.D.MinLoadCheck));
            Post("col/cement/placeorders/api/Products/GetOrigenPromesa", (b, c) => Ok(s.PromiseOrigin(b)));
            Post("col/cement/general/api/Orders/VehicleGrouping", (b, c) => Ok(s.VehicleGrouping(b)));
            Post("col/cement/placeorders/api/Order/v0/AddOrder", (b, c) => Ok(s.AddOrder(b)));
            Post("col/cement/general/Api/Orders/ValidateIfShowsAgendaButton", (b, c) => Ok(s.ShowsAgendaButton(b)));
            Post("col/cement/yourorders/api/MobileOrders/GetInfoOrders", (b, c) => Ok(s.InfoOrders(b)));
            Get("col/cement/yourorders/api/Orders/v0/GetOrders", (b, c) => Ok(s.OrderDetails(Q(c, "nit"), Q(c, "orderNumber"), Q(c, "clientCode"))));
            Get("col/cement/yourorders/api/Orders/v0/GetOrdersOldComplementaryFilters", (b, c) => Ok(s.ComplementaryOrders(c.Request.Query)));
            Post("col/cement/general/api/CancelModifyOrder/GetPromiseAndPricesToOrder", (b, c) => Ok(s.PromiseAndPrices(b)));
            Post("col/cement/general/api/Orders/ModifyOrderCE", (b, c) => Ok(s.ModifyOrder(b)));
            Post("col/cement/general/api/CancelModifyOrder/CancelOrder", (b, c) => Ok(s.CancelOrder(b)));
            Post("col/cement/yourorders/api/Orders/getReferralOrder", (b, c) => Ok(s.Referral(b, BaseUrl(c))));
            Post("col/cement/general/api/Orders/ConsultTramas", (b, c) => Ok(s.Gps(b)));
            Get("files/remision/{number}.pdf", (b, c) => Results.File(s.ReferralPdf((string)c.Request.RouteValues["number"]), "application/pdf", $"Remision_{c.Request.RouteValues["number"]}.pdf"));

            // Invoices, wallet, payments.
            Post("col/cement/general/api/Payments/FindBills", (b, c) =>
                s.Invoices(b, Page(c, "pageNumber", 1), Page(c, "pageSize", 10)));
            Post("col/cement/general/api/Payments/GetBillPdfUrl", (b, c) => Ok(s.InvoicePdfUrl(b.S("NroFactura"), BaseUrl(c))));
            Get("files/factura/{number}.pdf", (b, c) => Results.File(s.InvoicePdf((string)c.Request.RouteValues["number"]), "application/pdf", $"Factura_{c.Request.RouteValues["number"]}.pdf"));
            Post("col/cement/general/Api/Financial/ConsultPurse", (b, c) => Ok(s.Purse(b)));
            Post("col/cement/general/Api/Financial/ConsultAdvance", (b, c) => Ok(s.Advances(b)));
            Get("col/cement/general/api/financial/GenerateReport", (b, c) => Results.File(s.StatementPdf(Q(c, "clientCode")), "application/pdf", $"EstadoCuenta_{Q(c, "clientCode")}.pdf"));
            Get("col/cement/general/api/financial/ExcelStatementAccounts", (b, c) => Results.File(s.StatementXls(Q(c, "clientCode")), "application/vnd.ms-excel", $"EstadoCuenta_{Q(c, "clientCode")}.xls"));
            Post("col/payments/history/api/PaymentWebCheckOut", (b, c) => Ok(s.CreatePayment(b, BaseUrl(c))));
            Get("checkout/{reference}", (b, c) => Results.Content(s.Checkout((string)c.Request.RouteValues["reference"]), "text/html; charset=utf-8"));
            Get("col/payments/history/api/StatusOrderPayment/{document}", (b, c) => Ok(s.PaymentStatus((string)c.Request.RouteValues["document"])));
            Post("webapi/Api/PlaceToPayPayments/FindHistory", (b, c) => Ok(s.PaymentHistory(b)));

            // Complaints.
            Post("col/cement/general/api/Complaints/GetAllFilteredAsync", (b, c) => Ok(s.ComplaintHistory(b)));
            Get("col/cement/general/api/Complaints/AllComplaintProduct", (b, c) => Ok(s.ComplaintProducts()));
            Get("col/cement/general/api/Complaints/AllComplaintCategory", (b, c) => Ok(s.ComplaintCategories(Q(c, "product"))));
            Get("col/cement/general/api/Complaints/AllComplaintSubject", (b, c) => Ok(s.ComplaintSubjects(Q(c, "product"), Q(c, "category"))));
            Post("col/cement/general/api/Complaints/InsertNew", (b, c) => Ok(s.NewComplaint(b)));

            // Scheduling of pickups.
            Post("col/cement/schedulling/api/TransportInformation/GetTransportInformationByClient", (b, c) => Ok(s.TransportInfo(b)));
            Get("col/cement/schedulling/api/scheduling/GetNextDays", (b, c) => Ok(s.NextDays(int.TryParse(Q(c, "numDays"), out var n) ? n : 2)));
            Post("col/cement/schedulling/api/Scheduling/GetActiveSchedulesByDate", (b, c) => Ok(s.ActiveSchedules(b)));
            Post("col/cement/schedulling/api/Scheduling/GetAvailabilitySchedulerSegments", (b, c) => Ok(s.AvailableSchedules(b)));
            Post("col/cement/schedulling/api/Scheduling/CheckAvailabilitySchedulingAsync", (b, c) => Ok(s.CheckSchedule(b)));
            Post("col/cement/schedulling/api/Scheduling/ConfirmCheckAvailabilityScheduler", (b, c) => Ok(s.ConfirmSchedule(b)));

            // Delivery addresses and Google geocoding.
            Get("col/cement/general/api/AddressAutoManagement/GetAddreesZone", (b, c) => Ok(s.Zones()));
            Get("col/cement/general/api/AddressAutoManagement/GetDepartment", (b, c) => Ok(s.Departments()));
            Post("col/cement/general/api/AddressAutoManagement/SearchCities", (b, c) => Ok(s.Cities(b)));
            Post("col/cement/general/api/AddressAutoManagement/SearchLocatios", (b, c) => Ok(s.Localities(b)));
            Post("col/cement/general/api/AddressAutoManagement/ValidateAddress", (b, c) => Ok(s.ValidateAddress(b)));
            Post("col/cement/general/api/AddressAutoManagement/AddressCreation", (b, c) => Ok(s.CreateAddress(b)));
            Get("maps/api/geocode/json", (b, c) => s.Geocode(Q(c, "address")));

            // Alerts, contact, experience, version.
            Post("col/cement/alerts/api/Alert/GetAlertByAcccount", (b, c) => s.NoveltyAlerts(b));
            Post("col/cement/alerts/api/Alert/GetAlertsToDisplayApp", (b, c) => s.GeneralAlert(b));
            Post("col/cement/general/Api/ContactUs/RequestContact", (b, c) => s.RequestContact(b));
            Post("col/cement/general/api/Qualtrics/QualtricsExperience", (b, c) => Ok(s.Score(b)));
            Get("col/shared/accounts/api/tools/FindCurrentVersion", (b, c) => s.D.AppVersion);

            MapWelronex(app, s);
        }
    }
}
