using System;
using System.Globalization;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>Schedule a call-back (Cement, Contáctanos, Agenda una llamada).</summary>
    public class CallBackTests
    {
        static AppSession OpenScheduleCall()
        {
            var app = new AppSession();
            app.SignIn();
            app.Run("tap Cemento", "tap ACEPTAR", "tap Contáctanos");
            Assert.StartsWith("== ScheduleCallPage", app.Send("tap Agenda una llamada"));
            return app;
        }

        static string CallTime(DateTime time) => time.ToString("hh:mm tt dddd dd MMMM", new CultureInfo("es-CO"));

        [Fact]
        public void A_call_back_is_sent_its_time_shown_and_another_call_starts_a_fresh_form()
        {
            using var app = OpenScheduleCall();
            app.Run("type Ciudad=Bogotá", "type Teléfono=3001234567", "tap ¿En cuánto tiempo");
            Assert.Contains("- En 30 minutos", app.Send("screen"));
            var screen = app.Run("tap En 30 minutos", "type Asunto=Cotización de cemento");
            Assert.Contains("En 30 minutos *", screen);

            var before = DateTime.Now.AddMinutes(30);
            screen = app.Send("tap AGENDAR LLAMADA");
            var after = DateTime.Now.AddMinutes(30);
            Assert.StartsWith("== ConfirmCallPage", screen);
            Assert.True(screen.Contains(CallTime(before)) || screen.Contains(CallTime(after)), screen);
            Assert.Contains("Al número 3001234567", screen);

            screen = app.Send("tap AGENDAR OTRA LLAMADA");
            Assert.StartsWith("== ScheduleCallPage", screen);
            Assert.Contains("Ingresar: ana.gomez@andina.example_", screen);
            foreach (var gone in new[] { "Bogotá", "3001234567", "En 30 minutos", "Cotización" })
                Assert.DoesNotContain(gone, screen);
        }

        [Fact]
        public void A_call_back_without_contact_time_is_not_sent()
        {
            using var app = OpenScheduleCall();
            app.Run("type Ciudad=Medellín", "type Teléfono=3109998877", "type Asunto=Pedido");
            var screen = app.Send("tap AGENDAR LLAMADA");
            Assert.Contains("Seleccione en cuanto tiempo desea ser contactado", screen);
            Assert.StartsWith("== ScheduleCallPage", app.Send("tap Aceptar"));
        }
    }
}
