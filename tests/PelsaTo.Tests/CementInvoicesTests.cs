using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>Cement invoices, from the side menu. Backend state changed here: a payment of invoice FE-10012.</summary>
    public class CementInvoicesTests
    {
        static string SearchProject(AppSession app)
        {
            app.SignIn();
            app.Send("menu");
            app.Send("tap Facturas de cemento");
            app.Send("tap Selecciona un proyecto");
            app.Send("tap OBRA TORRES DEL PARQUE");
            return app.Send("tap BUSCAR");
        }

        [Fact]
        public void The_invoices_of_a_project_page_through_and_filter_by_emission_date()
        {
            using var app = new AppSession();
            var first = SearchProject(app);
            Assert.Contains("- Factura FE-10012", first);
            Assert.Contains("$ 13.000.000", first);
            Assert.DoesNotContain("FE-10013", first); // another project's
            Assert.DoesNotContain("FE-10001", first);
            Assert.Contains("- Factura FE-10001", app.Send("tap VER MÁS"));

            app.Send("tap Buscar facturas");
            app.Send("tap Desde");
            app.Send("tap <");
            app.Send("tap 1");
            var filtered = app.Send("tap BUSCAR");
            Assert.Contains("- Factura FE-10012", filtered);
            Assert.DoesNotContain("FE-10004", filtered);
        }

        [Fact]
        public void An_invoice_opens_its_pdf_and_its_payment()
        {
            using var app = new AppSession();
            SearchProject(app);
            Assert.Matches(@"\[open\] \S+Factura_FE-10012\.pdf", app.Send("tap PDF"));
            Assert.Matches(@"\[browser\] http://127\.0\.0\.1:\d+/checkout/\S+", app.Send("tap PAGAR"));

            // A paid invoice is told so, and no payment is opened.
            app.Send("tap Buscar facturas");
            app.Send("type Ingresar=FE-10003");
            app.Send("tap BUSCAR");
            var paid = app.Send("tap PAGAR");
            Assert.Contains("Este pedido ya se encuentra pagado.", paid);
            Assert.DoesNotContain("[browser]", paid);
        }

        [Fact]
        public void An_invoice_number_that_matches_nothing_is_told()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap Facturas de cemento");
            app.Send("type Ingresar=FE-99");
            Assert.Contains("No se encontraron datos relacionados", app.Send("tap BUSCAR"));
        }
    }
}
