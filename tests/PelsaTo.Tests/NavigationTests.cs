using Xunit;

namespace PelsaTo.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void A_tab_chosen_by_route_and_a_popup_opened_closed_and_answered_on_it()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap Consultar pedidos de Welronexo");
            var tab = app.Send("tap Aceptar");
            Assert.Contains("== WelronexeConsultHomePage ", tab);
            Assert.Contains("tabs: Inicio | Haz tu pedido | [Mis pedidos] | Cartera", tab);
            Assert.Contains("== SelectAccountPopupPage ", app.Send("tap Selecciona un proyecto"));
            Assert.Contains("== WelronexeConsultHomePage ", app.Send("back"));
            app.Send("tap Selecciona un proyecto");
            var found = app.Send("type Buscar=siberia");
            Assert.Contains("- BODEGAS SIBERIA", found);
            Assert.DoesNotContain("TORRES DEL PARQUE", found);
            var chosen = app.Send("tap BODEGAS SIBERIA");
            Assert.Contains("== WelronexeConsultHomePage ", chosen);
            Assert.Contains("BODEGAS SIBERIA", chosen);
            Assert.Contains("[Mis pedidos]", chosen);
        }
    }
}
