using Xunit;

namespace PelsaTo.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_app_starts_on_the_sign_in_page()
        {
            using var app = new AppSession();
            var screen = app.Send("screen");
            Assert.StartsWith("== LoginPage", screen);
            Assert.Contains("Usuario: _", screen);
            Assert.Contains("[Ingresar]", screen);
        }

        [Fact]
        public void A_wrong_password_is_told_and_the_user_stays_on_the_sign_in_page()
        {
            using var app = new AppSession();
            app.Send("type Usuario=ana.gomez@andina.example");
            app.Send("type Contraseña=equivocada");
            Assert.Contains("El usuario o la contraseña no son correctos.", app.Send("tap Ingresar"));
            Assert.StartsWith("== LoginPage", app.Send("tap Aceptar"));
        }
    }
}
