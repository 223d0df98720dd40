using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// The Welronex line: home, order consultation, cancel and confirm, dispatch tracking, invoices, wallet and claims.
    /// Changes in the backend: order 3100105 cancelled, 3100104 confirmed, a payment started for invoice FW-20009.
    /// </summary>
    public class WelronexTests
    {
        static string Day(int days, string format = "dd/MM/yyyy") => DateTime.Today.AddDays(days).ToString(format, CultureInfo.InvariantCulture);

        /// <summary>The list item (orders, delivery notes) holding the text.</summary>
        static string Item(string screen, string text) => screen.Split("\n  - ").Single(i => i.Contains(text));

        /// <summary>Signed in, the Welronex orders tab opened from the side menu, with the project chosen.</summary>
        static AppSession Consult(string project)
        {
            var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap Consultar pedidos de Welronexo");
            app.Send("tap ACEPTAR");
            app.Send("tap Selecciona un proyecto");
            Assert.Contains(project + " *", app.Send("tap " + project));
            return app;
        }

        [Fact]
        public void Home_shows_the_section_alert_today_s_orders_of_the_chosen_project_and_its_shortcuts()
        {
            using var app = new AppSession();
            app.SignIn();
            Assert.Contains("Programa tus pedidos de concreto con mínimo 24 horas de anticipación.", app.Send("tap Welronexo"));
            var screen = app.Send("tap ACEPTAR");
            Assert.Contains("== WelronexHomePage", screen);
            Assert.Contains("Para visualizar tus pedidos de hoy es necesario que selecciones un proyecto", screen);
            Assert.Contains("- BODEGAS SIBERIA *", app.Send("tap Selecciona un proyecto"));
            screen = app.Send("tap OBRA TORRES DEL PARQUE");
            Assert.Contains("Pedidos para hoy: 3", screen);
            Assert.Contains("EN DESPACHO", Item(screen, "3100101"));
            Assert.Contains("tabs: Inicio | [Haz tu pedido]", app.Send("tap Haz tu pedido"));
            app.Send("tab Inicio");
            screen = app.Send("tap VER ÚLTIMOS PEDIDOS");
            Assert.Contains("== OrdersTodayPage", screen);
            Assert.Contains("3100102", screen);
            app.Send("tab Inicio");
            Assert.Contains("Debes seleccionar un proyecto antes", app.Send("tap Pedidos futuros"));
        }

        [Fact]
        public void Orders_of_today_future_and_delivered_are_listed_and_filtered_and_a_project_without_orders_shows_the_empty_card()
        {
            using var app = Consult("OBRA TORRES DEL PARQUE");
            var screen = app.Send("tap Pedidos hoy");
            Assert.Contains("3100101", screen);
            Assert.DoesNotContain("3100104", screen);
            app.Send("back");
            screen = app.Send("tap Pedidos entregados");
            Assert.Contains("ENTREGADO", Item(screen, "3100098"));
            Assert.DoesNotContain("3100102", screen);
            app.Send("back");
            Assert.Contains("3100105", app.Send("tap Pedidos futuros"));
            app.Send("tap BUSCAR PEDIDOS");
            app.Send("tap Fecha");
            if (DateTime.Today.AddDays(1).Month != DateTime.Today.Month)
                app.Send("tap >");
            Assert.Contains(Day(1) + " *", app.Send("tap " + DateTime.Today.AddDays(1).Day));
            screen = app.Send("tap BUSCAR");
            Assert.Contains("3100104", screen);
            Assert.Contains("3100107", screen);
            Assert.DoesNotContain("3100105", screen);
            app.Send("tap BUSCAR PEDIDOS");
            app.Send("tap LIMPIAR");
            app.Send("tap BUSCAR PEDIDOS");
            app.Send("tap Estado del Pedido");
            app.Send("tap Por Despachar");
            screen = app.Send("tap BUSCAR");
            Assert.Contains("3100106", screen);
            Assert.DoesNotContain("3100105", screen);
            app.Send("back");
            app.Send("tap OBRA TORRES DEL PARQUE");
            app.Send("tap BODEGAS SIBERIA");
            Assert.Contains("No hay registros", app.Send("tap Pedidos hoy"));
        }

        [Fact]
        public void Cancelling_an_order_needs_a_cause_and_changes_its_state_while_a_blocked_or_pumped_order_is_refused()
        {
            using var app = Consult("OBRA TORRES DEL PARQUE");
            app.Send("tap Pedidos futuros");
            app.Send("tap 3100107");
            Assert.Contains("El pedido 3100107 tiene servicio de bomba programado", app.Send("tap CANCELAR"));
            app.Send("tap ACEPTAR");
            app.Send("back");
            app.Send("tap 3100107");
            app.Send("tap 3100105");
            Assert.Contains($"Estas cancelando 14 m3 programados para el día {Day(2, "MM/dd/yyyy")} a las 09:00 horas", app.Send("tap CANCELAR"));
            Assert.Contains("Selecciona la causa de la cancelación.", app.Send("tap ACEPTAR"));
            app.Send("tap ACEPTAR");
            app.Send("tap Seleccionar");
            app.Send("tap La obra no está lista");
            app.Send("type Comentarios=Se aplaza la fundida");
            Assert.Contains("ha sido cancelado exitosamente", app.Send("tap ACEPTAR"));
            var screen = app.Send("tap ACEPTAR");
            Assert.Contains("== FutureOrdersPage", screen);
            Assert.Contains("CANCELADO", Item(screen, "3100105"));
            app.Send("tap 3100106");
            app.Send("tap CANCELAR");
            app.Send("tap Seleccionar");
            app.Send("tap Otra causa");
            Assert.Contains("Este pedido está siendo utilizado por el centro de programación.", app.Send("tap ACEPTAR"));
        }

        [Fact]
        public void Confirming_an_order_sends_it_to_dispatch()
        {
            using var app = Consult("OBRA TORRES DEL PARQUE");
            app.Send("tap Pedidos futuros");
            app.Send("tap 3100104");
            Assert.Contains($"programado para el día {Day(1, "MM/dd/yyyy")}", app.Send("tap CONFIRMAR"));
            app.Send("type Comentarios=Confirmado por la obra");
            Assert.Contains("El pedido 3100104 programado para", app.Send("tap ACEPTAR"));
            Assert.Contains("POR DESPACHAR", Item(app.Send("tap ACEPTAR"), "3100104"));
        }

        [Fact]
        public void An_order_s_delivery_notes_offer_the_mixer_s_location_while_it_travels()
        {
            using var app = Consult("OBRA TORRES DEL PARQUE");
            app.Send("tap Pedidos hoy");
            app.Send("tap 3100101");
            var screen = app.Send("tap Seguimiento al despacho");
            Assert.Contains("Remisiones pedido #3100101", screen);
            Assert.DoesNotContain("UBICACIÓN MIXER GPS", Item(screen, "R-510011"));
            Assert.Contains("UBICACIÓN MIXER GPS", Item(screen, "R-510012"));
            Assert.Contains("UBICACIÓN MIXER GPS", Item(screen, "R-510013"));
            screen = app.Send("tap UBICACIÓN MIXER GPS");
            Assert.Contains("MIXER MX-117", screen);
            Assert.Contains("pin MIXER MX-117 (4.6548, -74.0952)", screen);
        }

        [Fact]
        public void Invoices_are_filtered_paged_opened_as_pdf_and_paid()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            Assert.Contains("Las facturas de concreto se publican", app.Send("tap Facturas de Welronexo"));
            app.Send("tap ACEPTAR");
            app.Send("tap Proyecto");
            app.Send("tap OBRA PUENTE CALLE 80");
            app.Send("type Ingresar=FW-2000");
            var screen = app.Send("tap BUSCAR");
            Assert.Contains("Factura FW-20009", screen);
            Assert.Contains("Factura FW-20002", screen);
            Assert.DoesNotContain("Factura FW-20012", screen);
            Assert.DoesNotContain("Factura FW-20001", screen);
            Assert.Contains("Factura_FW-20009.pdf", app.Send("tap PDF"));
            Assert.Contains("/checkout/", app.Send("tap PAGAR"));
            app.Send("tap Buscar facturas");
            app.Send("tap LIMPIAR");
            screen = app.Send("tap BUSCAR");
            Assert.Contains("Factura FW-20013", screen);
            Assert.DoesNotContain("Factura FW-20003", screen);
            screen = app.Send("tap VER MÁS");
            Assert.Contains("Factura FW-20001", screen);
            screen = app.Send("tap VER MÁS");
            Assert.Contains("== WelronexeInvoicesQueryPage", screen);
            Assert.DoesNotContain("[VER MÁS]", screen);
        }

        [Fact]
        public void My_queries_show_the_project_s_wallet_and_claims_show_the_project_s_complaints()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap Mis consultas de Welronexo");
            Assert.Contains("Debes seleccionar un proyecto antes", app.Send("tap Detalle de cartera"));
            app.Send("tap ACEPTAR");
            app.Send("tap Proyecto");
            app.Send("tap OBRA TORRES DEL PARQUE");
            var screen = app.Send("tap Detalle de cartera");
            Assert.Contains("Cartera total\n  115.710.000", screen);
            Assert.Contains("Cartera vencida\n  57.750.000", screen);
            app.Send("menu");
            app.Send("tap Contáctanos");
            app.Send("tap Reclamos");
            app.Send("tap Selecciona un proyecto");
            app.Send("tap BODEGAS SIBERIA");
            Assert.Contains("No se encontraron datos relacionados", app.Send("tap BUSCAR"));
            app.Send("tap ACEPTAR");
            app.Send("tap Buscar reclamos");
            app.Send("tap BODEGAS SIBERIA");
            app.Send("tap OBRA TORRES DEL PARQUE");
            screen = app.Send("tap BUSCAR");
            Assert.Contains("Radicado", Item(screen, "Reclamo RC-000091"));
            Assert.DoesNotContain("RC-000092", screen);
        }
    }
}
