using Xunit;

namespace PelsaTo.Tests
{
    public class ContactTests
    {
        /// <summary>Signs in and opens Contact us from the menu of a line.</summary>
        static AppSession ContactUs(string line = "Cemento")
        {
            var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap " + line);
            app.Send("menu");
            app.Send("tap Contáctanos");
            return app;
        }

        [Fact]
        public void Call_us_asks_the_dialer_for_the_number_and_chat_opens_the_browser()
        {
            using var app = ContactUs();
            app.Send("tap Llámanos");
            Assert.Contains("[dialer] 300 000 00 00", app.Send("tap LÍNEA LOCAL"));
            app.Send("back");
            Assert.Contains("[browser] https://chat.example:8443/EbChatCemento/", app.Send("tap Chatea con nosotros"));
        }

        [Fact]
        public void Write_to_us_asks_for_the_subject_then_sends_the_message_and_clears_the_form()
        {
            // From the Welronex line, before Cement was opened: the parent account comes with the sign-in.
            using var app = ContactUs("Welronexo");
            var form = app.Send("tap Escríbenos");
            Assert.Contains("Ingresar: Ana_", form);
            Assert.Contains("Ingresar: ana.gomez@andina.example_", form);
            Assert.Contains("Ingrese el asunto", app.Send("tap ENVIAR"));
            app.Send("tap Aceptar");
            app.Send("type Asunto=Factura duplicada");
            app.Send("type Comentarios=Llegó dos veces la misma factura");
            Assert.Contains("¡Tu mensaje ha sido enviado con éxito!", app.Send("tap ENVIAR"));
            var after = app.Send("tap Aceptar");
            Assert.DoesNotContain("Factura duplicada", after);
            Assert.Contains("Ingresar: Ana_", after);
        }

        [Fact]
        public void Claims_open_the_complaints_page_of_the_line_the_menu_was_opened_in()
        {
            using var app = ContactUs();
            Assert.Contains("== CementComplaintConsultPage ", app.Send("tap Reclamos"));
            app.Send("menu");
            app.Send("tap Welronexo");
            app.Send("menu");
            app.Send("tap Contáctanos");
            Assert.Contains("== WelronexeComplaintConsultPage ", app.Send("tap Reclamos"));
        }
    }
}
