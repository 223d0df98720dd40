using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Common.Enum.Utils;
using Domain;
using Domain.Cemento;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Models.Builder;
using Domain.Request.MinimumOrder;
using Domain.Services;
using Infraestructure.Cemento.Repositories.Data;
using Xunit;

namespace PelsaTo.Tests
{
    /// <summary>
    /// The rules of Domain that building a Cement order rests on: the draft kept by OrderService (a static
    /// coordinator, so these tests stay in this one class), its totals, defaults and the minimum-load check.
    /// </summary>
    public class DomainRulesTests : IDisposable
    {
        readonly Layers _layers = new Layers();
        readonly IOrderService _orders;
        readonly OrderCoordinator _order;

        public DomainRulesTests()
        {
            _orders = _layers.Get<IOrderService>();
            _orders.DeleteOrder();
            _order = _orders.GetCurrentOrder();
        }

        public void Dispose() => _layers.Dispose();

        static PresentationModel Presentation(long code, string type, string multiple = "1", string negotiation = "", string quota = "0", string negotiationType = "ESTANDAR") =>
            new PresentationModel { codigo = code, tipo = type, multiplo = multiple, negociacion = negotiation, cantidadnegociacion = quota, tiponegociacion = negotiationType };

        [Fact]
        public void A_quantity_takes_the_negotiated_quota_first_and_the_rest_goes_to_the_standard_price()
        {
            var quota = Presentation(100102, "Granel", negotiation: "NEG-5003", quota: "40", negotiationType: "VOLUMEN");
            var product = new ProductModel { nombre = "Cemento Gris Uso General", presentaciones = new List<PresentationModel> { Presentation(100102, "Granel"), quota } };
            var builder = new ProductBuilder();
            builder.SetProductType("GRANEL");
            builder.SetProduct(product);
            builder.SetPresentation(quota);
            builder.SetQuantity(100);
            var catalogue = new ProductListModel { Products = new List<ProductModel> { product } };

            var lines = _order.InsertProducts(builder, catalogue, 1, out var quotaShort, out var negotiated, out _, out _);
            Assert.Equal(new[] { ("VOLUMEN", 40L), ("ESTANDAR", 60L) }, lines.Select(l => (l.NegociationType, l.Quantity)));
            Assert.Equal(("0", true, 40L), (quota.cantidadnegociacion, quotaShort, negotiated));

            // A quota larger than the request takes it all and keeps the rest.
            quota.cantidadnegociacion = "150";
            lines = _order.InsertProducts(builder, catalogue, 3, out quotaShort, out _, out _, out _);
            Assert.Equal(new[] { ("VOLUMEN", 100L) }, lines.Select(l => (l.NegociationType, l.Quantity)));
            Assert.Equal(("50", false), (quota.cantidadnegociacion, quotaShort));

            // With no standard presentation the rest goes to a standard copy of the first one,
            // and the negotiated line keeps its negotiation.
            quota.cantidadnegociacion = "40";
            product.presentaciones.RemoveAt(0);
            lines = _order.InsertProducts(builder, catalogue, 4, out _, out _, out _, out _);
            Assert.Equal(new[] { ("VOLUMEN", 40L, "NEG-5003"), ("ESTANDAR", 60L, "") }, lines.Select(l => (l.NegociationType, l.Quantity, l.Presentation.negociacion)));
            Assert.Equal("NEG-5003", quota.negociacion);
        }

        [Fact]
        public void Order_totals_add_every_price_line_and_only_positive_combo_amounts()
        {
            ProductPriceDataResponseModel Price(double subtotal, double iva, double unload, double freight, ProductPriceDataResponseModel combo = null) =>
                new ProductPriceDataResponseModel { SubTotal = subtotal, Iva = iva, DownloadPrice = unload, Flete = freight, TotalPrice = subtotal + iva, ProductOfCombo = combo };
            _order.AddProduct(new DeliveryProductModel { ProductPrice = new List<ProductPriceDataResponseModel> { Price(1000, 190, 50, 20), Price(500, 95, 0, 10) } });
            _order.AddProduct(new DeliveryProductModel { ProductPrice = new List<ProductPriceDataResponseModel> { Price(2000, 380, 100, 40, Price(300, 57, 10, 5)) } });
            _order.AddProduct(new DeliveryProductModel { ProductPrice = new List<ProductPriceDataResponseModel> { Price(100, 19, 0, 0, Price(-100, -19, 0, 0)) } });

            Assert.Equal((3900d, 741d, 4641d, 160d, 75d), (_order.SubTotal(), _order.Iva(), _order.TotalPrice(), _order.DownloadPrice(), _order.Freight()));
        }

        [Fact]
        public async Task Credit_and_unload_choices_start_from_the_account_defaults()
        {
            var credit = await _orders.GetCreditTypes();
            Assert.Equal(new[] { ("ANT", -1), ("C015", 15), ("C030", 30), ("C045", 45) }, credit.Select(c => (c.Code, c.Days)));
            var unload = UnloadTypeEnum.GetUnoloadTypes().ToList();

            // An industrial project on 30 days' credit with unload into the warehouse (data.json 1000001).
            _order.Account = new AccountModel { PayCondCode = "C030", DescType = "3", ClientTypeDescription = "INDUSTRIAL" };
            Assert.Equal(new[] { "ANT", "C030" }, _order.GetDefaultCreditList(credit).Select(c => c.Code));
            Assert.True(_order.EnableChangeCredit(credit));
            Assert.Equal(new[] { "01", "02", "03" }, _order.GetDefaultUnloadList(unload).Select(u => u.Code));
            Assert.True(_order.EnableChangeUnload(unload));

            // A massive client paying in advance with no unload (data.json 3000001).
            _order.Account = new AccountModel { PayCondCode = "ANT", DescType = "1", ClientTypeDescription = "MASIVO" };
            Assert.Equal(new[] { "ANT" }, _order.GetDefaultCreditList(credit).Select(c => c.Code));
            Assert.False(_order.EnableChangeCredit(credit));
            Assert.Equal(new[] { "01" }, _order.GetDefaultUnloadList(unload).Select(u => u.Code));
            Assert.False(_order.EnableChangeUnload(unload));
        }

        [Fact]
        public void A_delivery_needs_credit_and_unload_while_a_pickup_needs_only_credit()
        {
            _order.AddProduct(new DeliveryProductModel());
            _order.DeliveryType = DeliveryTypeEnum.ENTREGA;
            _order.InitDeliveryOptions();
            Assert.False(_order.ValidateDeliveryOptions());

            _order.CreditType = new CreditType { Code = "C030", Description = "Crédito 30 Días", Days = 30 };
            Assert.False(_order.ValidateDeliveryOptions());
            _order.DeliveryType = DeliveryTypeEnum.RETIRA;
            Assert.True(_order.ValidateDeliveryOptions());

            _order.DeliveryType = DeliveryTypeEnum.ENTREGA;
            _order.UnloadType = UnloadTypeEnum.GetUnoloadTypes().Last();
            Assert.True(_order.ValidateDeliveryOptions());
            Assert.Equal("03", _order.Products.Single().UnloadType);
        }

        [Fact]
        public void The_stored_draft_only_moves_forward_and_numbers_lines_leaving_room_for_combo_items()
        {
            var combo = new DeliveryProductModel { Id = 1, IsCombo = true, Product = new ProductModel { QuantityProductsCombo = 2 }, Presentation = Presentation(200901, "Sacos") };
            var bag = new DeliveryProductModel { Id = 2, Product = new ProductModel(), Presentation = Presentation(100101, "Sacos") };
            _orders.UpdateOrder(); // the first step stores the draft
            _order.AddProduct(combo);
            _orders.InsertOrderProduct(combo, 3);
            _order.AddProduct(bag);
            _orders.InsertOrderProduct(bag, 2);

            var stored = _layers.Get<IOrderRepository>().GetLastOrder();
            Assert.Equal((_order.Id, 3), (stored.Id, stored.Step));

            _orders.UpdateOrderProducts();
            _orders.DeleteOrderProduct(combo.Id);
            Assert.Equal(new[] { 1, 4 }, _order.Products.Select(p => p.IdInView));
            Assert.Equal(new[] { (2, 4) }, _layers.Get<DeliveryProductRepository>().GetDeliveryProductsByOrderId(_order.Id).Select(r => (r.Id, r.IdInView)));
        }

        [Fact]
        public async Task An_order_under_the_minimum_load_waits_until_its_rounded_quantities_fill_the_truck()
        {
            // 200 bags of 25 kg sold in twos (data.json 100301) for a site of Planta Norte, whose smallest truck takes 10 t.
            var day = DateTime.Today.AddDays(5);
            var bags = new DeliveryProductModel
            {
                ProductType = "SACOS", Quantity = 200, Product = new ProductModel { nombre = "Cemento Estructural" },
                Presentation = Presentation(100301, "Sacos", multiple: "2"), DeliveryDate = new DeliveryDateModel { DeliveryDate = day.Ticks },
            };
            _order.Account = new AccountModel { Client = "1000011" };
            _order.DeliveryType = DeliveryTypeEnum.ENTREGA;
            _order.UnloadType = UnloadTypeEnum.GetUnoloadTypes().Last();
            _order.AddProduct(bags);
            // A second full truck of the same bags a day later: rounding one date leaves the other's line alone.
            var nextDay = new DeliveryProductModel
            {
                ProductType = "SACOS", Quantity = 400, Product = bags.Product, Presentation = bags.Presentation,
                DeliveryDate = new DeliveryDateModel { DeliveryDate = day.AddDays(1).Ticks },
            };
            _order.AddProduct(nextDay);
            var messages = new List<string>();
            var check = _layers.Get<MinimumOrderService>();
            check.MinimumOrderObserver = new NewOrderToMinOrderDataTransformer(_orders);
            check.ShowMessage = (message, _) => messages.Add(message);

            await check.GetInitialData();
            Assert.True(await check.ValidateMinimumOrder());
            Assert.Equal(MinOrderStateEnum.WAIT, check.GetStateOfChangeButton());
            Assert.Equal((Messages.MinOrderInvalidMessage, "Te faltan 5 toneladas para completar el último vehículo."), (check.GetMinSizeMessage(), check.GetCompleteMessage()));

            check.ChangeProductQuantityCustom(check.GetProductOfDateSelected().Single(), "401");
            check.ChangeProductQuantity(check.GetChargesByDate()[1].ProductList.Single(), "403");
            Assert.False(await check.Confirm(check.GetStateOfChangeButton()));
            Assert.Equal(new[] { "Este producto se vende en múltiplos de 2, por eso ajustamos la cantidad a 400 sacos.", "Este producto se vende en múltiplos de 2, por eso ajustamos la cantidad a 402 sacos." }, messages);
            Assert.Equal((MinOrderStateEnum.Confirmed, Messages.MinOrderValidMessage), (check.GetStateOfChangeButton(), check.GetMinSizeMessage()));

            Assert.True(await check.Confirm(MinOrderStateEnum.Confirmed));
            Assert.Equal((400, 402), (bags.Quantity, nextDay.Quantity));

            _order.DeliveryType = DeliveryTypeEnum.RETIRA;
            Assert.False(await check.ValidateMinimumOrder());
        }
    }
}
