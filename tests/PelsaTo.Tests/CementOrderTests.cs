using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// Placing a Cement order: sign in, Cement, the "Haz tu pedido" tab, then the five steps and the end page.
    /// Orders placed here are new ones at Torres del Parque (Estructural Max, or Gris bulk for the refused resend);
    /// the Gris bag quota (NEG-5001) is only read, never spent, so the split and min-load cases see 300.
    /// </summary>
    public class CementOrderTests
    {
        const string Ana = "ana.gomez@andina.example", AnaPassword = "Andina2024*";
        const string Carlos = "carlos.ruiz@ferreconstructor.example", CarlosPassword = "Ferre2024*";

        /// <summary>Signs in and opens the order tab of Cement, closing the notices shown on the way.</summary>
        static AppSession Open(string user = Ana, string password = AnaPassword)
        {
            var app = new AppSession();
            app.SignIn(user, password);
            OrderTab(app);
            return app;
        }

        /// <summary>From the hub, Cement and its order tab, closing the notices shown on the way.</summary>
        internal static void OrderTab(AppSession app)
        {
            foreach (var command in new[] { "tap Cemento", "tab Haz tu pedido" })
                if (app.Send(command).Contains("[ACEPTAR]"))
                    app.Send("tap ACEPTAR");
        }

        static string Run(AppSession app, params string[] commands)
        {
            var screen = "";
            foreach (var command in commands)
                screen = app.Send(command);
            return screen;
        }

        /// <summary>Step one: the first project picker, the project, the address picker, the address, CONTINUAR.</summary>
        static string Project(AppSession app, string project, string address) =>
            Run(app, "tap Seleccionar", "tap " + project, "tap Seleccionar", "tap " + address, "tap CONTINUAR");

        /// <summary>Step two's popup: type, product, presentation (when it is asked), quantity, AGREGAR.</summary>
        static string Add(AppSession app, string type, string product, string presentation, string quantity) =>
            Run(app, new[] { "tap AGREGAR PRODUCTO", "tap Seleccionar", "tap " + type, "tap Seleccionar", "tap " + product }
                .Concat(presentation == null ? new string[0] : new[] { "tap Seleccionar", "tap " + presentation })
                .Concat(new[] { "type Ingresar=" + quantity, "tap AGREGAR" }).ToArray());

        /// <summary>Torres del Parque, Bodega Sur, one Estructural Max line, to step three.</summary>
        static void Bags(AppSession app, string quantity)
        {
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            Add(app, "Sacos", "estructural max", "Saco x 42", quantity);
            app.Send("tap CONTINUAR");
        }

        /// <summary>Step three for pickup paid in advance, then ENVIAR PEDIDO; returns the end page.</summary>
        static string Pickup(AppSession app) =>
            Run(app, "tap Tipo de entrega", "tap RETIRA", "tap Condición de pago", "tap Anticipado", "tap CONTINUAR", "tap ENVIAR PEDIDO");

        static string Number(string endPage) => Regex.Match(endPage, @"NÚMERO DE PEDIDO\s+(\d+)").Groups[1].Value;

        static string[] Lines(string screen) => screen.Split('\n').Select(l => l.Trim()).ToArray();

        [Fact]
        public void Without_the_place_order_role_the_order_tab_opens_the_permission_request()
        {
            using var app = Open("luis.mora@andina.example", "Consulta2024*");
            var screen = app.Send("screen");
            Assert.StartsWith("== RequestPermissionPage", screen);
            Assert.Contains("Actualmente no cuentas con permisos para Hacer pedidos", screen);
        }

        [Fact]
        public void A_massive_client_picks_a_point_of_sale_among_its_own_and_then_one_of_its_addresses()
        {
            using var app = Open(Carlos, CarlosPassword);
            Assert.Contains("Punto de venta *", app.Send("screen"));
            var points = app.Send("tap Seleccionar");
            Assert.Contains("- FERRETERIA EL CONSTRUCTOR *", points);
            Assert.DoesNotContain("TORRES DEL PARQUE", points);
            var addresses = Run(app, "tap FERRETERIA EL CONSTRUCTOR", "tap Seleccionar");
            Assert.Contains("- AK 45 # 145 - 20 *", addresses);
            Assert.Contains("- CL 30 # 7 - 15 *", addresses);
            Assert.Contains("AK 45 # 145 - 20 *", app.Send("tap AK 45"));
            Assert.Contains("Paso No. 2", app.Send("tap CONTINUAR"));
        }

        [Fact]
        public void An_unfinished_order_is_offered_again_yes_continues_it_and_no_deletes_it()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            Add(app, "Sacos", "gris uso general", "Saco x 50", "100");
            var offer = Run(app, "back", "tap OBRA TORRES DEL PARQUE");
            Assert.Contains("Hay una orden en curso, ¿desea continuarla?", offer);
            var resumed = app.Send("tap SI");
            Assert.Contains("Paso No. 2", resumed);
            Assert.Contains("Cemento Gris Uso General", resumed);

            Run(app, "back", "tap OBRA TORRES DEL PARQUE", "tap NO");
            var empty = Run(app, "tap TORRES DEL PARQUE", "tap Seleccionar", "tap CL 24 # 70", "tap CONTINUAR");
            Assert.Contains("Aún no has agregado ningún producto", empty);
        }

        [Fact]
        public void Lines_are_added_edited_and_deleted_and_cancelling_an_edit_keeps_the_line()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            Assert.Contains("Saco x 50 kg", Add(app, "Sacos", "gris uso general", "Saco x 50", "100"));

            // An edit to 0 is offered one multiple; declining it and leaving the popup keeps the line as it was.
            Assert.Contains("Ingresar: 100_", app.Send("tap edit-icon"));
            Assert.Contains("Tu pedido será redondeado a 1 sacos.", Run(app, "type Ingresar=0", "tap GUARDAR"));
            var kept = Run(app, "tap CANCELAR", "tap CANCELAR");
            Assert.Contains("Producto No. 1", kept);
            Assert.Contains("100", Lines(kept));

            var edited = Run(app, "tap edit-icon", "type Ingresar=150", "tap GUARDAR");
            Assert.Contains("150", Lines(edited));
            Assert.DoesNotContain("100", Lines(edited));

            Assert.Contains("¿Estás seguro que deseas eliminar el producto", app.Send("tap delete-icon"));
            Assert.Contains("Aún no has agregado ningún producto", app.Send("tap SI"));
        }

        [Fact]
        public void An_empty_quantity_cannot_be_added_and_others_are_rounded_to_the_multiple_once_accepted()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            Run(app, "tap AGREGAR PRODUCTO", "tap Seleccionar", "tap Sacos", "tap Seleccionar", "tap Cemento blanco", "tap Seleccionar", "tap Saco x 25");
            Assert.StartsWith("== CreateEditProductPopupPage", app.Send("tap AGREGAR"));

            Assert.Contains("La presentación estándar de este producto es en pacas de 2 sacos. Tu pedido será redondeado a 2 sacos.",
                Run(app, "type Ingresar=0", "tap AGREGAR"));
            Assert.StartsWith("== CreateEditProductPopupPage", app.Send("tap CANCELAR"));
            Assert.Contains("Tu pedido será redondeado a 4 sacos.", Run(app, "type Ingresar=5", "tap AGREGAR"));
            var added = app.Send("tap CAMBIAR");
            Assert.Contains("Cemento Blanco", added);
            Assert.Contains("4", Lines(added));
        }

        [Fact]
        public void A_quantity_beyond_the_negotiated_quota_is_split_into_a_negotiated_and_a_standard_line()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            var lines = Lines(Add(app, "Sacos", "gris uso general", "Saco x 50", "400")).ToList();
            Assert.Contains("- Producto No. 2", lines);
            Assert.Equal(new[] { "300", "100" }, lines.Where(l => l == "300" || l == "100"));
        }

        [Fact]
        public void A_massive_client_picks_the_category_and_changing_it_clears_the_products()
        {
            using var app = Open(Carlos, CarlosPassword);
            var step = Project(app, "FERRETERIA EL CONSTRUCTOR", "AK 45");
            Assert.Contains("[Cemento, cal y mortero]", step);
            Assert.Contains("[Agregados]", step);
            app.Send("tap Agregados");
            var combo = Add(app, "Sacos", "Combo obra blanca", null, "3");
            Assert.Contains("- Estuco Plástico x 25 kg", combo);
            Assert.Contains("Cantidad 3", combo);

            Assert.Contains("Al cambiar de categoría se eliminarán todos los productos de la orden", app.Send("tap Cemento, cal"));
            Assert.Contains("Aún no has agregado ningún producto", app.Send("tap SI"));
        }

        [Fact]
        public void Step_three_offers_delivery_or_pickup_and_the_unload_types_and_credit_conditions_of_the_account()
        {
            using var app = Open();
            Bags(app, "260");
            Assert.Equal(new[] { "- ENTREGA *", "- RETIRA *" }, Lines(app.Send("tap Tipo de entrega")).Where(l => l.StartsWith("- ")));
            Assert.Contains("Tipo de descargue *", app.Send("tap ENTREGA"));
            Assert.Equal(new[] { "- Sin descargue *", "- Descargue en piso *", "- Descargue en bodega *" },
                Lines(app.Send("tap Tipo de descargue")).Where(l => l.StartsWith("- ")));
            Assert.Equal(new[] { "- Anticipado *", "- Crédito 30 Días *" },
                Lines(Run(app, "tap Descargue en piso", "tap Condición de pago")).Where(l => l.StartsWith("- ")));
            Assert.Contains("Paso No. 4", Run(app, "tap Crédito 30", "tap CONTINUAR"));

            // Pickup needs no unload type.
            var pickup = Run(app, "back", "tap Tipo de entrega", "tap RETIRA");
            Assert.DoesNotContain("Tipo de descargue", pickup);
            Assert.Contains("Condición de pago *", pickup);
        }

        [Fact]
        public void A_massive_client_gets_its_only_unload_type_and_its_advance_payment_chosen()
        {
            using var app = Open(Carlos, CarlosPassword);
            Project(app, "FERRETERIA EL CONSTRUCTOR", "AK 45");
            app.Send("tap Agregados");
            Add(app, "Sacos", "Estuco", "Saco x 25", "40");
            var options = Run(app, "tap CONTINUAR", "tap Tipo de entrega", "tap ENTREGA");
            Assert.Contains("Sin descargue *", options);
            Assert.Contains("Anticipado *", options);
            Assert.Equal(new[] { "- Anticipado *" }, Lines(app.Send("tap Anticipado")).Where(l => l.StartsWith("- ")));
        }

        [Fact]
        public void An_address_that_requires_a_purchase_order_number_goes_on_only_once_it_is_typed()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "KR 68 # 24");
            Add(app, "Sacos", "estructural max", "Saco x 42", "270");
            var asked = Run(app, "tap CONTINUAR", "tap Tipo de entrega", "tap ENTREGA", "tap Tipo de descargue", "tap Descargue en piso",
                "tap Condición de pago", "tap Anticipado");
            Assert.Contains("Número de orden de compra", asked);
            Assert.Contains("Paso No. 3", app.Send("tap CONTINUAR"));
            Assert.Contains("Paso No. 4", Run(app, "type Ingresar=OC-2291", "tap CONTINUAR"));
        }

        [Fact]
        public void Step_four_shows_the_promised_date_and_postpones_it_to_a_day_that_is_no_holiday_or_sunday()
        {
            using var app = Open();
            Bags(app, "250");
            var dates = Run(app, "tap Tipo de entrega", "tap ENTREGA", "tap Tipo de descargue", "tap Descargue en piso",
                "tap Condición de pago", "tap Anticipado", "tap CONTINUAR");
            var promised = DateTime.ParseExact(Regex.Match(dates, @"\d\d \w+ \d{4}").Value, "dd MMM yyyy", new CultureInfo("es-CO"));
            Assert.True(promised > DateTime.Today, dates);

            // data.json: a holiday 4 days from today; the next day that is neither a holiday nor a Sunday is chosen.
            var holiday = DateTime.Today.AddDays(4);
            var day = holiday.AddDays(1);
            while (day.DayOfWeek == DayOfWeek.Sunday)
                day = day.AddDays(1);
            var calendar = app.Send("tap Posponer");
            if (holiday.Month != DateTime.Today.Month)
                calendar = app.Send("tap >");
            Assert.Contains(holiday.Day.ToString(), Lines(calendar));
            Assert.DoesNotContain($"[{holiday.Day}]", Lines(calendar));
            if (day.Month != holiday.Month)
                app.Send("tap >");
            var changed = app.Send("tap " + day.Day);
            Assert.Contains(day.ToString("dd MMM yyyy", new CultureInfo("es-CO")), changed);
        }

        [Fact]
        public void A_load_under_the_vehicle_minimum_is_adjusted_in_the_popup_until_it_passes()
        {
            using var app = Open();
            Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
            Add(app, "Sacos", "gris uso general", "Saco x 50", "100");
            var popup = Run(app, "tap CONTINUAR", "tap Tipo de entrega", "tap ENTREGA", "tap Tipo de descargue", "tap Descargue en piso",
                "tap Condición de pago", "tap Anticipado", "tap CONTINUAR", "tap CONTINUAR");
            Assert.StartsWith("== MinOrderPopupPage", popup);
            Assert.Contains("Te faltan 5 toneladas para completar el último vehículo.", popup);
            Assert.Matches(@"ELIGE UNA FECHA\s+- \(x\)\s+\d\d \w+\s", popup);

            // CAMBIAR FECHAS goes back to the dates; the load is checked again on CONTINUAR.
            Assert.Contains("Paso No. 4", app.Send("tap CAMBIAR FECHAS"));
            Assert.StartsWith("== MinOrderPopupPage", app.Send("tap CONTINUAR"));

            // 11 t ride on the 17 t vehicle: its load is shown, not its capacity.
            var passed = Run(app, "type Cantidad Cemento Gris Uso General=220", "tap VERIFICAR");
            Assert.Contains("Tu pedido cumple con la carga mínima.", passed);
            Assert.Contains("11,0\n    /\n    17\n    65 %", passed.Replace("\r", ""));
            var summary = app.Send("tap CONFIRMAR");
            Assert.Contains("Paso No. 5", summary);
            Assert.Contains("220", Lines(summary));
        }

        /// <summary>The orders that are sent, in a class of their own so they run beside the steps above.</summary>
        public class Sending
        {
            [Fact]
            public void Step_five_totals_the_order_and_sending_records_it_so_it_shows_in_consultation()
            {
                using var app = Open();
                Bags(app, "300");
                var summary = Run(app, "tap Tipo de entrega", "tap ENTREGA", "tap Tipo de descargue", "tap Descargue en bodega",
                    "tap Condición de pago", "tap Anticipado", "tap CONTINUAR", "tap CONTINUAR");
                // 300 x $31.000, unload 300 x $600, freight 300 x $1.100, VAT 19 % of the three.
                foreach (var (label, value) in new[] { ("Subtotal", "$ 9.300.000"), ("IVA", "$ 1.863.900"), ("Precio del descargue", "$ 180.000"),
                    ("Flete", "$ 330.000"), ("Total a pagar", "$ 11.673.900") })
                    Assert.Contains($"  {label}\n  {value}\n", summary.Replace("\r", ""));

                var number = Number(app.Send("tap ENVIAR PEDIDO"));
                Assert.Matches(@"^45\d{8}$", number);
                var found = Run(app, "tap VER MIS PEDIDOS", "tap Número de pedido", "type Ingresar número=" + number, "tap CONSULTAR");
                Assert.Contains(number + " *", found);
                var detail = app.Send("tap " + number);
                Assert.Contains("Pedido #" + number, detail);
                Assert.Contains("Cemento Estructural Max x 42,5 kg", detail);
                Assert.Contains("300", Lines(detail));
            }

            [Fact]
            public void Placing_the_same_order_again_on_a_day_is_asked_and_a_refused_resend_is_told()
            {
                // Bulk Gris at the project's own address, 30 of the 40 t quota (NEG-5003), picked up: this phone gets
                // to the summary, another places the same order, then this one sends it.
                string ToSummary(AppSession app)
                {
                    Project(app, "TORRES DEL PARQUE", "CL 26 # 68");
                    Add(app, "Granel", "gris uso general", null, "30");
                    return Run(app, "tap CONTINUAR", "tap Tipo de entrega", "tap RETIRA", "tap Condición de pago", "tap Anticipado", "tap CONTINUAR");
                }
                using var app = Open();
                ToSummary(app);
                string first;
                using (var other = Open())
                {
                    ToSummary(other);
                    first = Number(other.Send("tap ENVIAR PEDIDO"));
                }
                Assert.Contains($"Hoy ya registraste el pedido {first} con los mismos productos para esta dirección.", app.Send("tap ENVIAR PEDIDO"));
                var refused = app.Send("tap REALIZAR PEDIDO");
                // The service refuses it (quota 10 left); the app tells so the way it tells any unforeseen error.
                Assert.StartsWith("== AlertDialog", refused);
                Assert.Contains("Ha ocurrido un error inesperado. Por favor intenta más tarde.", refused);
                Assert.DoesNotContain("[error]", refused);
            }

            [Fact]
            public void A_pickup_order_of_bags_can_be_scheduled_from_the_end_page()
            {
                using var app = Open();
                Bags(app, "120");
                var end = Pickup(app);
                var number = Number(end);
                Assert.Contains("para programar el retiro de tu pedido", end);
                app.Send("tap AGENDAR PEDIDO");
                var scheduling = app.Send("screen");
                Assert.StartsWith("== StepOneSchedulingPage", scheduling);
                Assert.Contains("Agendamiento #" + number, scheduling);
            }

            [Fact]
            public void A_pickup_order_in_bulk_is_not_offered_scheduling()
            {
                using var app = Open();
                Project(app, "TORRES DEL PARQUE", "CL 24 # 70");
                Add(app, "Granel", "estructural max", null, "20");
                app.Send("tap CONTINUAR");
                var end = Pickup(app);
                Assert.Contains("PEDIDO FINALIZADO", end);
                Assert.DoesNotContain("AGENDAR PEDIDO", end);
            }

            [Fact]
            public void The_end_page_pays_online_rates_the_experience_and_starts_a_new_order_from_scratch()
            {
                using var app = Open();
                Bags(app, "130");
                var end = Pickup(app);
                Assert.Matches(@"^45\d{8}$", Number(end));
                Assert.Contains("$ 4.795.700", end);
                // The page hides the navigation bar and draws the greeting header itself, once.
                Assert.Single(Lines(end), "Hola, Ana *");

                Assert.DoesNotContain("[error]", app.Send("tap 9"));
                var rated = Run(app, "type Comentarios=Todo bien", "tap ENVIAR");
                Assert.StartsWith("== CementEndOrderPage", rated);
                Assert.Contains("¡Gracias por calificar tu experiencia!", rated);

                var paid = app.Send("tap PAGAR");
                Assert.Matches(@"\[browser\] http://127\.0\.0\.1:\d+/checkout/", paid);
                Assert.DoesNotContain("[PAGAR]", paid);

                var start = app.Send("tap NUEVA ORDEN");
                Assert.Contains("Paso No. 1", start);
                Assert.Equal(2, Lines(start).Count(l => l == "Seleccionar *"));
                Assert.Contains("Paso No. 1", app.Send("tap CONTINUAR"));
            }
        }
    }
}
