using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// My profile: a massive client creates a delivery address. Backend state changed here: the address
    /// "CL 152 # 58 - 40" of client 3000001.
    /// </summary>
    public class CementAddressTests
    {
        static void OpenProfile(AppSession app)
        {
            app.SignIn("carlos.ruiz@ferreconstructor.example", "Ferre2024*");
            app.Send("tap Cemento");
            app.Send("tap ACEPTAR");
            app.Send("tab Haz tu pedido");
            app.Send("tap ACEPTAR");
            app.Send("tap Crea una dirección de entrega");
        }

        static void ChoosePlace(AppSession app, bool addressType = true)
        {
            foreach (var (select, option) in new[] { ("Cuenta", "3000001"), ("Tipo de dirección", "Propia"), ("Departamento", "Bogotá"), ("Ciudad", "Bogotá"), ("Localidad", "Suba") })
            {
                if (!addressType && select == "Tipo de dirección")
                    continue;
                app.Send("tap " + select);
                app.Send("tap " + option);
            }
        }

        [Fact]
        public void A_massive_client_creates_a_delivery_address_then_offered_for_orders()
        {
            using var app = new AppSession();
            OpenProfile(app);
            ChoosePlace(app);
            Assert.Contains("CL 152 # 58 - 40", app.Send("type Dirección=Calle 152 # 58-40"));
            app.Send("type Barrio=Mazurén");
            Assert.Contains("¿Está seguro que desea crear la dirección?", app.Send("tap CREAR DIRECCIÓN"));
            Assert.Contains("Tu dirección fue creada con éxito.", app.Send("tap SI"));
            app.Send("tap ACEPTAR");
            app.Send("back");
            app.Send("tap Punto de venta");
            app.Send("tap FERRETERIA EL CONSTRUCTOR");
            Assert.Contains("- CL 152 # 58 - 40 *", app.Send("tap Dirección de"));
        }

        [Fact]
        public void The_form_tells_a_missing_department_a_missing_type_and_an_invalid_address()
        {
            using var app = new AppSession();
            OpenProfile(app);
            Assert.Contains("Debes seleccionar un departamento antes.", app.Send("tap Ciudad"));
            app.Send("tap ACEPTAR");

            // Without an address type the request cannot be built: the error is told and the form is left.
            ChoosePlace(app, addressType: false);
            app.Send("type Dirección=Calle 152 # 58-40");
            app.Send("tap CREAR DIRECCIÓN");
            var failed = app.Send("tap SI");
            Assert.StartsWith("== AlertDialog", failed);
            Assert.Contains("Ha ocurrido un error inesperado.", failed);
            Assert.StartsWith("== MyProfileHomePage", app.Send("tap ACEPTAR"));

            ChoosePlace(app);
            Assert.Contains("Dirección no válida", app.Send("type Dirección=por la tienda"));
            var refused = app.Send("tap CREAR DIRECCIÓN");
            Assert.Contains("== AlertDialog", refused);
            Assert.Contains("Dirección no válida", refused);
        }
    }
}
