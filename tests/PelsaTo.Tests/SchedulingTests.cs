using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// Scheduling the pickup of order 4500010005 from its detail (Mis pedidos, by number, AGENDAR). The booking test
    /// books a slot on the last offered day for 4500010005 and the attached order 4500010007.
    /// </summary>
    public class SchedulingTests
    {
        static string OpenStepOne(AppSession app)
        {
            app.Run("tap Cemento", "tap ACEPTAR", "tab Mis pedidos", "tap Número de pedido", "type Ingresar número=4500010005", "tap CONSULTAR", "tap Pendiente");
            return app.Send("tap AGENDAR");
        }

        /// <summary>The last of the days step two offers (the date line under its weekday).</summary>
        static string LastDay(string screen)
        {
            var lines = screen.Split('\n').Select(l => l.Trim()).ToList();
            var days = lines.Skip(lines.IndexOf("PASO 2: FECHA Y HORA") + 1).TakeWhile(l => l.EndsWith(" *") && !l.StartsWith("Hora"));
            return days.Last(l => !l.StartsWith("- ") && l != "Seleccionada *").TrimEnd('*', ' ');
        }

        [Fact]
        public void A_pickup_with_an_attached_order_is_booked_and_the_order_shows_it()
        {
            using var app = new AppSession();
            app.SignIn();
            Assert.Contains("Pendiente: 600", OpenStepOne(app));
            app.Run("tap Vehículo", "tap SNB227", "tap Tráiler", "tap R-2045", "tap Conductor", "tap Hernán Díaz");
            var screen = app.Send("type Cantidad producto 1 pedido 4500010005=100");
            Assert.Contains("Capacidad del vehículo: 34000 kg", screen);
            Assert.Contains("Peso total: 5000 kg", screen);

            screen = app.Run("tap ACOPLAR OTRO PEDIDO", "tap Pedido 4500010007");
            Assert.Contains("- (x)\n    Pedido 4500010007", screen.Replace("\r", ""));
            Assert.Contains(DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + "\n", screen.Replace("\r", ""));
            app.Run("tap ACOPLAR", "type Cantidad producto 1 pedido 4500010007=40");
            screen = app.Send("tap VERIFICAR DISPONIBILIDAD");
            Assert.StartsWith("== StepTwoSchedulingPage", screen);
            Assert.Contains("Tráiler: R-2045", screen);
            Assert.Contains("Peso total: 7000 kg", screen);

            var day = LastDay(screen);
            Assert.Contains("Tiempo restante 02:", app.Send("tap " + day));
            Assert.Contains("- 09:00 - 10:00", app.Send("tap Hora"));
            Assert.Contains("Hora *\n  09:00 - 10:00 *", app.Send("tap 09:00 - 10:00").Replace("\r", ""));

            screen = app.Send("tap CONFIRMAR AGENDAMIENTO");
            Assert.StartsWith("== ConfirmSchedulingPage", screen);
            Assert.Contains("Agendamiento confirmado para el", screen);
            Assert.Contains("Hora: 09:00 - 10:00", screen);
            Assert.Contains("Pedido 4500010007", screen);
            Assert.Contains("Cemento Gris UG x 50 kg: 40", screen);

            // The order, looked up again, has 100 bags scheduled; a new schedule of that day lists the booking.
            app.Run("back", "back", "tap CONSULTAR", "tap Pendiente");
            Assert.Contains("100 Sacos", app.Send("tap VER AGENDAS"));
            app.Send("back");
            Assert.Contains("Pendiente: 500", app.Send("tap AGENDAR"));
            app.Run("tap Vehículo", "tap TKR482", "tap Conductor", "tap Óscar Peña", "type Cantidad producto 1 pedido 4500010005=10",
                "tap VERIFICAR DISPONIBILIDAD", "tap " + day);
            screen = app.Send("tap 09:00 - 10:00");
            Assert.Contains("Pedidos: 4500010005,4500010007", screen);
            Assert.Contains("Vehículo: SNB227\n    Tráiler: R-2045\n    Conductor: Hernán Díaz", screen.Replace("\r", ""));
        }

        [Fact]
        public void Quantities_are_capped_to_the_vehicle_and_missing_data_is_told()
        {
            using var app = new AppSession();
            app.SignIn();
            OpenStepOne(app);
            Assert.Contains("El campo vehiculo es requerido", app.Send("tap VERIFICAR DISPONIBILIDAD"));
            app.Run("tap Aceptar", "tap Vehículo", "tap TKR482");
            Assert.Contains("menores o iguales a 17 Toneladas", app.Send("tap VERIFICAR DISPONIBILIDAD"));
            app.Send("tap Aceptar");
            // 400 bags of 50 kg do not fit in 17000 kg: the quantity is cut to 340.
            Assert.Contains("normalizada según el multiplo de (340)", app.Send("type Cantidad producto 1 pedido 4500010005=400"));
            Assert.Contains("Peso total: 17000 kg", app.Send("tap OK"));
            Assert.Contains("El campo conductor es requerido", app.Send("tap VERIFICAR DISPONIBILIDAD"));
            app.Run("tap Aceptar", "tap Conductor", "tap Hernán Díaz");

            var screen = app.Send("tap VERIFICAR DISPONIBILIDAD");
            Assert.Contains("El campo fecha es requerido.", app.Send("tap CONFIRMAR AGENDAMIENTO"));
            app.Run("tap Aceptar", "tap " + LastDay(screen));
            Assert.Contains("El campo hora es requerido.", app.Send("tap CONFIRMAR AGENDAMIENTO"));
        }
    }
}
