using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>Complaints (Cement, Contáctanos, Reclamos). The new complaint is filed on project 1000002.</summary>
    public class ComplaintsTests
    {
        static AppSession OpenComplaints()
        {
            var app = new AppSession();
            app.SignIn();
            app.Run("tap Cemento", "tap ACEPTAR", "tap Contáctanos");
            Assert.StartsWith("== CementComplaintConsultPage", app.Send("tap Reclamos"));
            return app;
        }

        [Fact]
        public void The_history_of_a_project_is_filtered_by_number_and_dates()
        {
            using var app = OpenComplaints();
            Assert.Contains("La obra es un campo obligatorio.", app.Send("tap BUSCAR"));
            app.Send("tap Aceptar");

            var screen = app.Run("tap Selecciona un proyecto", "tap TORRES DEL PARQUE", "tap BUSCAR");
            Assert.Contains("Reclamo RC-000101", screen);
            Assert.Contains("Sacos rotos", screen);
            Assert.Contains("Cerrado", screen);
            Assert.Contains("Reclamo RC-000102", screen);
            Assert.Contains("En gestión", screen);

            screen = app.Run("tap Buscar reclamos", "type Número de reclamo=RC-000102", "tap BUSCAR");
            Assert.Contains("Reclamo RC-000102", screen);
            Assert.DoesNotContain("RC-000101", screen);

            // Both complaints were filed before today: from today on nothing is found.
            screen = app.Run("tap Buscar reclamos", "type Número de reclamo=", "tap Fecha inicial", "tap " + DateTime.Today.Day);
            Assert.Contains(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), screen);
            Assert.Contains("No se encontraron datos relacionados", app.Send("tap BUSCAR"));
        }

        [Fact]
        public void A_new_complaint_is_sent_and_shown_in_the_history()
        {
            using var app = OpenComplaints();
            app.Run("tap Selecciona un proyecto", "tap PUENTE CALLE 80", "tap NUEVO RECLAMO");
            Assert.Contains("Por favor selecciona el Proyecto asociado a tu reclamo.", app.Send("tap ENVIAR"));
            app.Send("tap Aceptar");

            app.Run("tap Seleccione un", "tap PUENTE CALLE 80", "tap Producto");
            var screen = app.Run("tap Servicio", "tap Categoría");
            Assert.Contains("- Facturación", screen);
            Assert.DoesNotContain("Empaque", screen);
            Assert.Contains("- Asesor no disponible", app.Run("tap Atención", "tap Asunto"));
            app.Run("tap Asesor no disponible", "type Teléfono=3005556677");
            Assert.Contains("Por favor describe una descripción de tu reclamo", app.Send("tap ENVIAR"));
            app.Send("tap Aceptar");

            app.Send("type Descripción (500 caracteres máx)=Nadie contesta en la línea de servicio.");
            var sent = Regex.Match(app.Send("tap ENVIAR"), "su código de reclamo es: (RC-\\d+)");
            Assert.True(sent.Success);

            screen = app.Send("tap Aceptar");
            Assert.StartsWith("== CementComplaintConsultPage", screen);
            var item = screen.Substring(screen.IndexOf("Reclamo " + sent.Groups[1].Value));
            Assert.Contains("Asesor no disponible", item);
            Assert.Contains("Radicado", item);
        }
    }

    static class AppSessionRuns
    {
        /// <summary>Types the commands one by one and returns the screen after the last.</summary>
        public static string Run(this AppSession app, params string[] commands)
        {
            var screen = "";
            foreach (var command in commands)
                screen = app.Send(command);
            return screen;
        }
    }
}
