using Xunit;

namespace PelsaTo.Tests
{
    public class SideMenuTests
    {
        [Fact]
        public void The_menu_opens_each_business_line_on_the_tab_of_its_route()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            var cement = app.Send("tap Consultar pedidos de cemento");
            Assert.Contains("== ConsultHomePage ", cement);
            Assert.Contains("tabs: Inicio | Haz tu pedido | [Mis pedidos]", cement);
            app.Send("menu");
            var welronex = app.Send("tap Mis consultas de Welronexo");
            Assert.Contains("== WelronexMyQueriesPage ", welronex);
            Assert.Contains("| [Cartera]", welronex);
        }

        [Fact]
        public void A_route_whose_role_the_user_lacks_opens_the_request_permission_page()
        {
            using var app = new AppSession();
            app.SignIn("luis.mora@andina.example", "Consulta2024*");
            app.Send("menu");
            var screen = app.Send("tap Hacer pedido de Welronexo");
            Assert.Contains("== RequestPermissionPage ", screen);
            Assert.Contains("Actualmente no cuentas con permisos para Cotizaciones de Welronexo", screen);
        }

        [Fact]
        public void The_options_are_offered_inside_a_line_and_delete_account_only_on_iOS()
        {
            using var app = new AppSession();
            app.SignIn();
            var hub = app.Send("menu");
            Assert.DoesNotContain("[Contáctanos]", hub);
            app.Send("tap Cemento");
            var cement = app.Send("menu");
            Assert.Contains("[Contáctanos]", cement);
            Assert.Contains("[Términos y condiciones]", cement);
            Assert.DoesNotContain("Eliminar cuenta", cement);
        }

        [Fact]
        public void The_options_open_contact_us_the_web_pages_and_the_terms()
        {
            using var app = new AppSession();
            app.SignIn();
            app.Send("menu");
            app.Send("tap Cemento");
            app.Send("menu");
            Assert.Contains("== ContactUsPage ", app.Send("tap Contáctanos"));
            app.Send("menu");
            var buy = app.Send("tap Otros medios de compra");
            Assert.Contains("== WebSitePage ", buy);
            Assert.Contains("Otros medios de compra\n  https://contents.example/Cement/HowToBuy", buy);
            app.Send("menu");
            Assert.Contains("Preguntas Frecuentes\n  https://contents.example/Cement/FrequentQuestions", app.Send("tap Preguntas frecuentes"));
            app.Send("menu");
            var terms = app.Send("tap Términos y condiciones");
            Assert.Contains("== TermsAndConditionsPage ", terms);
            Assert.Contains("Términos y condiciones de uso de la aplicación Cemento.", terms);
        }
    }
}
