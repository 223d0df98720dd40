using Xunit;

namespace PelsaTo.Tests
{
    public class SignInTests
    {
        [Fact]
        public void Signing_in_shows_the_hub_and_the_menu_names_the_user()
        {
            using var app = new AppSession();
            var hub = app.SignIn();
            Assert.Contains("== TordeRaHomePage ", hub);
            Assert.Contains("Hola, Ana", hub);
            var menu = app.Send("menu");
            Assert.Contains("== MasterPage ", menu);
            Assert.Contains("  Ana\n", menu);
            Assert.Contains("Versión 1.0.0", menu);
        }

        [Fact]
        public void An_empty_field_is_told_and_nothing_is_signed_in()
        {
            using var app = new AppSession();
            app.Send("type Usuario=ana.gomez@andina.example");
            Assert.Contains("Ingresa tu usuario y tu contraseña.", app.Send("tap Ingresar"));
            Assert.Contains("== LoginPage ", app.Send("tap Aceptar"));
        }

        [Fact]
        public void Logging_out_asks_first_cancel_keeps_the_session_and_accept_returns_to_sign_in_for_another_user()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            Assert.Contains("Estás a punto de cerrar tu sesión", app.Send("tap Cerrar sesión"));
            Assert.Contains("== MasterPage ", app.Send("tap Cancelar"));
            app.Send("tap Cerrar sesión");
            Assert.Contains("== LoginPage ", app.Send("tap Aceptar"));
            // Ana's accounts were fetched at her sign-in; the next user is offered only his own.
            Assert.Contains("Hola, Carlos", app.SignIn("carlos.ruiz@ferreconstructor.example", "Ferre2024*"));
            CementOrderTests.OrderTab(app);
            Assert.Contains("- FERRETERIA EL CONSTRUCTOR *", app.Send("tap Seleccionar"));
        }

        [Fact]
        public void Deleting_the_account_tells_a_wrong_password_and_with_the_right_one_disables_it_and_logs_out()
        {
            using var app = new AppSession();
            app.SignIn("sofia.rios@andina.example", "Retiro2024*");
            Assert.Contains("== DeleteAccountPage ", app.Send("go /TordeRaMainPage/NavigationPage/DeleteAccountPage"));
            app.Send("type Contraseña=equivocada");
            Assert.Contains("¿Está seguro que desea eliminar su cuenta?", app.Send("tap ELIMINAR CUENTA"));
            Assert.Contains("La contraseña no es correcta.", app.Send("tap Si"));
            Assert.Contains("Contraseña: _", app.Send("tap Aceptar"));
            app.Send("type Contraseña=Retiro2024*");
            app.Send("tap ELIMINAR CUENTA");
            Assert.Contains("== LoginPage ", app.Send("tap Si"));
            Assert.Contains("Tu cuenta está deshabilitada.", app.SignIn("sofia.rios@andina.example", "Retiro2024*"));
        }
    }
}
