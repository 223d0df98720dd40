using System;
using System.Globalization;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// The Cement section and the consultation of orders. Backend state changed here: orders 4500010004 (a line
    /// edited), 4500010010 (paid online), 4500010008 (its lines cancelled), 4500010009 (cancelled) and 4500010011 (a line
    /// moved to another day); a repeat of 4500010001 is placed.
    /// </summary>
    public class CementConsultTests
    {
        /// <summary>Signs in, enters the Cement section past its alert and opens the consult tab.</summary>
        static string OpenConsult(AppSession app, string user = "ana.gomez@andina.example", string password = "Andina2024*")
        {
            app.SignIn(user, password);
            app.Send("tap Cemento");
            app.Send("tap ACEPTAR");
            return app.Send("tab Mis pedidos");
        }

        /// <summary>Opens the detail of an order found by its number.</summary>
        static string OpenOrder(AppSession app, string number, string user = "ana.gomez@andina.example", string password = "Andina2024*")
        {
            OpenConsult(app, user, password);
            app.Send("tap Número de pedido");
            app.Send("type Número=" + number);
            app.Send("tap CONSULTAR");
            return app.Send("tap " + number);
        }

        static string Month(int monthsBack) => DateTime.Today.AddMonths(-monthsBack).ToString("MMMM yyyy", new CultureInfo("es-CO"));

        [Fact]
        public void The_cement_home_shows_the_section_alert_and_its_shortcuts_lead_on()
        {
            using var app = new AppSession();
            app.SignIn();
            Assert.Contains("Recuerda programar tus pedidos de granel con 48 horas de anticipación.", app.Send("tap Cemento"));
            var home = app.Send("tap ACEPTAR");
            Assert.Contains("== CementHomePage", home);
            Assert.Contains("== ConsultHomePage", app.Send("tap Consulta tus pedidos"));
            app.Send("tab Inicio");
            Assert.Contains("Los pedidos realizados después de las 2:00 p. m.", app.Send("tap Haz tu pedido"));
            Assert.Contains("== CementStepOnePage", app.Send("tap ACEPTAR"));
            app.Send("tab Inicio");
            Assert.Contains("== ContactUsPage", app.Send("tap Contáctanos"));
        }

        [Fact]
        public void The_side_menu_opens_my_queries_and_the_invoices_of_cement()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            var queries = app.Send("tap Mis consultas de cemento");
            Assert.Contains("== CementMyQueriesPage", queries);
            Assert.Contains("| [Cartera]", queries);
            app.Send("menu");
            Assert.Contains("== CementInvoicesQueryPage", app.Send("tap Facturas de cemento"));
        }

        [Fact]
        public void The_orders_of_a_month_are_listed_and_an_empty_month_offers_to_place_an_order()
        {
            using var app = new AppSession();
            OpenConsult(app);
            app.Send("tap Mes");
            app.Send("tap Proyecto");
            app.Send("tap OBRA TORRES DEL PARQUE");
            app.Send("tap Mes");
            app.Send("tap " + Month(0));
            var orders = app.Send("tap CONSULTAR");
            Assert.Contains("Pedidos realizados entre:", orders);
            Assert.Contains("4500010003 *", orders);
            Assert.Contains("En ruta *", orders);
            Assert.DoesNotContain("4500010004", orders); // an order of the other project

            app.Send("tap Mes");
            app.Send("tap " + Month(5));
            var empty = app.Send("tap CONSULTAR");
            Assert.Contains("No tienes información de pedidos para el mes seleccionado.", empty);
            app.Send("tap HAZ TU PEDIDO");
            Assert.Contains("== CementStepOnePage", app.Send("tap ACEPTAR"));
        }

        [Fact]
        public void An_order_is_found_by_its_number_and_a_missing_or_unknown_number_is_told()
        {
            using var app = new AppSession();
            OpenConsult(app);
            app.Send("tap Número de pedido");
            Assert.Contains("Debes ingresar un número de pedido.", app.Send("tap CONSULTAR"));
            app.Send("tap ACEPTAR");
            app.Send("type Número=4599999999");
            Assert.Contains("No se encontró el pedido número 4599999999.", app.Send("tap CONSULTAR"));
            app.Send("tap ACEPTAR");
            app.Send("type Número=4500010002");
            var found = app.Send("tap CONSULTAR");
            Assert.Contains("4500010002 *", found);
            Assert.Contains("Parcialmente entregado *", found);
        }

        [Fact]
        public void Todays_orders_are_the_deliveries_of_today_without_pickups()
        {
            using var app = new AppSession();
            OpenConsult(app);
            var today = app.Send("tap Pedidos para hoy");
            Assert.Contains("4500010003 *", today);
            Assert.DoesNotContain("4500010004", today); // delivered in three days
            Assert.DoesNotContain("4500010005", today); // picked up today
        }

        [Fact]
        public void The_order_detail_shows_each_line_with_product_quantity_date_and_state()
        {
            using var app = new AppSession();
            var detail = OpenOrder(app, "4500010002");
            Assert.Contains("Pedido #4500010002", detail);
            Assert.Contains("Parcialmente entregado", detail);
            Assert.Contains($"Cemento Gris UG granel\n    34\n    Ton\n    Fecha de entrega *\n    {DateTime.Today.AddDays(-2):dd/MM/yyyy} *", detail.Replace("\r", ""));
            // A future delivery is seeded on a working day (no Sunday).
            var due = DateTime.Today.AddDays(DateTime.Today.AddDays(2).DayOfWeek == DayOfWeek.Sunday ? 3 : 2);
            Assert.Contains($"Pega Cerámica Gris x 25 kg\n    100\n    Sacos\n    Fecha de entrega *\n    {due:dd/MM/yyyy} *", detail.Replace("\r", ""));
            Assert.Contains("- Cemento Gris UG granel\n    Pendiente\n    En ruta\n    Entregado\n    17 Ton\n    0 Ton\n    17 Ton", detail.Replace("\r", ""));
        }

        [Fact]
        public void A_short_load_is_adjusted_and_the_confirmed_modification_changes_the_order()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010004");
            Assert.Contains("== EditProductPopupPage", app.Send("tap buttonEdit"));
            app.Send("type Cantidad=100");
            var edited = app.Send("tap ACEPTAR");
            Assert.Contains("== OrderDetailPage", edited);
            Assert.Contains("Cemento Estructural Max x 42,5 kg\n    100\n", edited.Replace("\r", ""));

            var adjust = app.Send("tap VERIFICAR DISPONIBILIDAD");
            Assert.Contains("== MinOrderPopupPage", adjust);
            Assert.Contains("Te faltan 4,75 toneladas para completar el último vehículo.", adjust);
            app.Send("type Cantidad Cemento Estructural=220");
            Assert.Contains("Tu pedido cumple con la carga mínima.", app.Send("tap VERIFICAR"));
            var confirm = app.Send("tap CONFIRMAR");
            Assert.Contains("== OrderDetailPage", confirm);
            Assert.Contains("[CONFIRMAR MODIFICACIÓN]", confirm);

            Assert.Contains("Tu pedido fue modificado con éxito.", app.Send("tap CONFIRMAR MODIFICACIÓN"));
            app.Send("tap ACEPTAR");
            Assert.Contains("Cemento Estructural Max x 42,5 kg\n    220\n", app.Send("tap 4500010004").Replace("\r", ""));
        }

        [Fact]
        public void A_modification_past_the_negotiated_quota_is_refused_and_not_told_as_done()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500020001", "carlos.ruiz@ferreconstructor.example", "Ferre2024*");
            app.Send("tap buttonEdit");
            app.Send("type Cantidad=300");
            app.Send("tap ACEPTAR");
            app.Send("tap VERIFICAR DISPONIBILIDAD");
            Assert.Contains("supera el cupo negociado disponible (50).", app.Send("tap CONFIRMAR MODIFICACIÓN"));
            var after = app.Send("tap ACEPTAR");
            Assert.Contains("== OrderNumberPage", after);
            Assert.DoesNotContain("modificado con éxito", after);
        }

        [Fact]
        public void A_line_moved_to_another_working_day_keeps_the_new_date()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010011");
            var day = DateTime.Today.AddDays(DateTime.Today.AddDays(7).DayOfWeek == DayOfWeek.Sunday ? 8 : 7);
            app.Send("tap buttonEdit");
            app.Send("tap Fecha Pedido:");
            if (day.Month != DateTime.Today.Month)
                app.Send("tap >");
            app.Send("tap " + day.Day);
            app.Send("tap ACEPTAR");
            app.Send("tap VERIFICAR DISPONIBILIDAD");
            Assert.Contains("Tu pedido fue modificado con éxito.", app.Send("tap CONFIRMAR MODIFICACIÓN"));
            app.Send("tap ACEPTAR");
            Assert.Contains($"Fecha de entrega *\n    {day:dd/MM/yyyy} *", app.Send("tap 4500010011").Replace("\r", ""));
        }

        [Fact]
        public void An_edited_quantity_is_rounded_to_the_multiple_and_an_empty_one_is_refused()
        {
            using var app = new AppSession();
            // The line of a product with a novelty carries its alert.
            Assert.Contains("- Cemento Blanco con disponibilidad limitada esta semana.", OpenOrder(app, "4500010010"));
            app.Send("tap buttonEdit");
            app.Send("type Cantidad=");
            Assert.Contains("Debes ingresar una cantidad y una fecha de entrega.", app.Send("tap ACEPTAR"));
            app.Send("tap ACEPTAR");
            app.Send("type Cantidad=41");
            Assert.Contains("Este producto se vende en múltiplos de 2, por eso ajustamos la cantidad a 40 BOL.", app.Send("tap ACEPTAR"));
            var detail = app.Send("tap ACEPTAR");
            Assert.Contains("Cemento Blanco x 25 kg\n    40\n", detail.Replace("\r", ""));
            Assert.Contains("[VERIFICAR DISPONIBILIDAD]", detail);
        }

        [Fact]
        public void Cancelling_every_line_of_an_order_leaves_it_cancelled()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010008");
            Assert.Contains("¿Estás seguro de cancelar éste producto?", app.Send("tap buttonDelete"));
            Assert.Contains("El producto fue cancelado con éxito.", app.Send("tap SI"));
            var left = app.Send("tap ACEPTAR");
            Assert.DoesNotContain("- [buttonEdit] *\n    [buttonDelete] *\n    Cemento Estructural", left.Replace("\r", ""));
            Assert.Contains("[buttonDelete] *\n    Pega Cerámica Gris x 25 kg", left.Replace("\r", ""));

            app.Send("tap buttonDelete");
            app.Send("tap SI");
            var list = app.Send("tap ACEPTAR");
            Assert.Contains("== OrderNumberPage", list);
            Assert.Contains("Cancelado *", list);
        }

        [Fact]
        public void An_order_is_cancelled_whole_and_a_dispatched_one_is_refused()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010003");
            Assert.Contains("¿Estás seguro de cancelar ésta orden?", app.Send("tap CANCELAR PEDIDO"));
            Assert.Contains("No es posible cancelar el pedido porque tiene productos despachados.", app.Send("tap SI"));
            Assert.Contains("En ruta", app.Send("tap ACEPTAR"));

            app.Send("back");
            app.Send("type Número=4500010009");
            app.Send("tap CONSULTAR");
            app.Send("tap 4500010009");
            app.Send("tap CANCELAR PEDIDO");
            Assert.Contains("Tu pedido se canceló exitosamente.", app.Send("tap SI"));
            var list = app.Send("tap ACEPTAR");
            Assert.Contains("== OrderNumberPage", list);
            Assert.Contains("Cancelado *", list);
        }

        [Fact]
        public void Repeating_an_order_opens_step_five_with_its_lines_and_prices_and_sends_it()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010001");
            app.Send("tap REPETIR PEDIDO");
            var five = app.Send("screen");
            Assert.Contains("== CementStepFivePage", five);
            Assert.Contains("Cemento Gris Uso General", five);
            Assert.Contains("Saco x 50 kg\n    Cantidad\n    400\n    Precio unitario\n    $ ", five.Replace("\r", ""));
            Assert.Contains("Total a pagar", five);
            var end = app.Send("tap ENVIAR PEDIDO");
            Assert.Contains("== CementEndOrderPage", end);
            Assert.Contains("PEDIDO FINALIZADO", end);
        }

        [Fact]
        public void Paying_an_order_online_opens_the_payment_address_of_the_backend()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010010");
            var pay = app.Send("tap PAGAR EN LÍNEA");
            Assert.Matches(@"\[browser\] http://127\.0\.0\.1:\d+/checkout/\S+", pay);
            // A payment in process is told before another one is made.
            Assert.Contains("Tienes un pago en proceso para este pedido.", app.Send("tap PAGAR EN LÍNEA"));
        }

        [Fact]
        public void The_dispatch_status_links_the_delivery_note_and_the_truck_is_tracked_on_the_map()
        {
            using var app = new AppSession();
            OpenOrder(app, "4500010003");
            var status = app.Send("tap VER DESPACHOS");
            Assert.Contains("== DispatchStatusPage", status);
            Assert.Contains("En ruta:\n  340 Sacos", status.Replace("\r", ""));
            Assert.Contains("RM-80020", status);
            Assert.Matches(@"\[open\] \S+Remision_RM-80020\.pdf", app.Send("tap DESCARGAR REMISIÓN"));
            var map = app.Send("tap VER UBICACIÓN");
            Assert.Contains("== DispatchTrackingPage", map);
            Assert.Contains("pin TKR482 (4.665, -74.09)", map);
        }
    }
}
