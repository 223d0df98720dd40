using Xunit;

namespace PelsaTo.Tests
{
    public class PermissionTests
    {
        [Fact]
        public void A_user_lacking_a_role_is_told_and_sends_the_request()
        {
            using var app = new AppSession();
            app.SignIn("luis.mora@andina.example", "Consulta2024*");
            app.Send("menu");
            app.Send("tap Hacer pedido de cemento");
            var page = app.Send("screen");
            Assert.Contains("== RequestPermissionPage ", page);
            Assert.Contains("Actualmente no cuentas con permisos para Hacer pedidos", page);
            Assert.Contains("TU SOLICITUD DE PERMISOS HA SIDO ENVIADA A TU ASESOR COMERCIAL", app.Send("tap SOLICITAR PERMISOS"));
        }
    }
}
