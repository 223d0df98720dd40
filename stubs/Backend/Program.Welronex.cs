// Stand-in for the company's HTTP services: the routes of the Welronex repositories (col/welronexo/...).
using System.Text.Json.Nodes;

namespace Backend
{
    public static partial class Program
    {
        static partial void MapWelronex(WebApplication app, Store s)
        {
            void Post(string path, Func<JsonNode, HttpContext, object> f) => Program.Post(app, s, path, f);
            const string order = "col/welronexo/placeorders/api/Order/";

            Post("col/welronexo/placeorders/api/AccountInfo/ConsultAccounts", (b, c) => Ok(s.WelronexAccounts(b)));
            Post(order + "GetTodayOrders", (b, c) => Ok(s.WelronexOrders(b, "today")));
            Post(order + "GetFutureOrders", (b, c) => Ok(s.WelronexOrders(b, "future")));
            Post(order + "GetDeliveredOrders", (b, c) => Ok(s.WelronexOrders(b, "delivered")));
            Post(order + "ValidatePayBomb", (b, c) => Ok(s.PayBomb(b)));
            Get(app, s, order + "GetCancelCauses", (b, c) => Ok(s.CancelCauses()));
            Post(order + "CancelOrder", (b, c) => Ok(s.CancelWelronex(b)));
            Post(order + "ConfirmOrder", (b, c) => Ok(s.ConfirmWelronex(b)));
            Post(order + "GetOrderDetailGps", (b, c) => Ok(s.WelronexGps(b)));
            Post("col/welronexo/general/api/Payments/FindBills", (b, c) => s.WelronexInvoices(b, Page(c, "pageNumber", 1), Page(c, "pageSize", 10), BaseUrl(c)));
            Post("col/welronexo/general/api/Payments/GetBillPdfUrl", (b, c) => Ok(s.WelronexInvoicePdfUrl(b.S("NroFactura"), BaseUrl(c))));
        }
    }
}
