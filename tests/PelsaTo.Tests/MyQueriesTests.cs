using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>My queries of Cement (side menu, Mis consultas de cemento) on project 1000001; only reads.</summary>
    public class MyQueriesTests
    {
        static AppSession OpenMyQueries()
        {
            var app = new AppSession();
            app.SignIn();
            app.Run("tap Cemento", "tap ACEPTAR", "menu");
            Assert.Contains("== CementMyQueriesPage", app.Send("tap Mis consultas de cemento"));
            return app;
        }

        static void ChooseTorres(AppSession app)
        {
            Assert.Contains("- CONSTRUCTORA ANDINA - OBRA PUENTE CALLE 80", app.Send("tap Seleccionar"));
            Assert.Contains("CONSTRUCTORA ANDINA - OBRA TORRES DEL PARQUE *", app.Send("tap TORRES DEL PARQUE"));
        }

        [Fact]
        public void The_wallet_of_a_project_shows_its_ageing_and_advances()
        {
            using var app = OpenMyQueries();
            ChooseTorres(app);
            var screen = app.Send("tap Detalle de cartera").Replace("\r", "");
            Assert.StartsWith("== CementWalletDetailPage", screen);
            // Unpaid invoices of 1000001 and its points of delivery, by days past due.
            Assert.Contains("Cartera total\n  88.050.000", screen);
            Assert.Contains("Cartera vencida\n  61.200.000", screen);
            Assert.Contains("Corriente\n  26.850.000", screen);
            Assert.Contains("Vencida 1 - 15 Días\n  7.600.000", screen);
            Assert.Contains("Vencida 16 - 30 Días\n  12.950.000", screen);
            Assert.Contains("Vencida 31 - 60 Días\n  17.050.000", screen);
            Assert.Contains("Vencida 121 - 360 Días\n  15.400.000", screen);

            app.Send("back");
            screen = app.Send("tap Anticipos").Replace("\r", "");
            Assert.StartsWith("== CementWalletAdvancePage", screen);
            Assert.Contains("ANTICIPO DISPONIBLE", screen);
            Assert.Contains("10.000.000\n    10.000.000", screen);
            Assert.Contains("20.000.000\n    4.500.000", screen);

            // Puente Calle 80 has no advances: the empty card shows instead of the column heads.
            app.Run("back", "tap CONSTRUCTORA ANDINA - OBRA TORRES DEL PARQUE", "tap PUENTE CALLE 80");
            screen = app.Send("tap Anticipos");
            Assert.Contains("No cuentas con anticipos asociados a este proyecto.", screen);
            Assert.DoesNotContain("ANTICIPO DISPONIBLE", screen);
        }

        [Fact]
        public void The_statement_of_the_chosen_project_is_saved_and_opened_as_pdf_and_xls()
        {
            using var app = OpenMyQueries();
            Assert.Contains("Debes seleccionar un proyecto antes", app.Send("tap Descargar estado de cartera"));
            app.Send("tap Aceptar");
            ChooseTorres(app);
            Assert.StartsWith("== CementWalletExportPage", app.Send("tap Descargar estado de cartera"));

            var pdf = Regex.Match(app.Send("tap DESCARGAR PDF"), @"\[open\] (\S+EstadoCuenta_1000001\.pdf)");
            Assert.True(pdf.Success);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf.Groups[1].Value));

            var xls = Regex.Match(app.Send("tap DESCARGAR XLS"), @"\[open\] (\S+EstadoCuenta_1000001\.xls)");
            Assert.True(xls.Success);
            Assert.Contains("FE-10001", File.ReadAllText(xls.Groups[1].Value));
        }
    }
}
