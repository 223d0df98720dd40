/*
 * Feeds the minimum-order check with data from a new order, reading the order service's current
 * order afresh in every method. GetRequestPromiseOrigin turns the order's products into a
 * promise-origin request. GetVehicleGroupingRequest combines the capacities in a promise-origin
 * response with the same products into a vehicle-grouping request. SaveEditedOrder writes the
 * grouped quantities back onto the current order's products and then raises the service's
 * ReloadProducts, so the order held by the service is the state these methods share.
 */
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Domain.Request.MinimumOrder
{
    /// <summary>
    /// Adapts a new order, taken from the order service's current order, to the minimum-order
    /// check.
    /// </summary>
    public class NewOrderToMinOrderDataTransformer : IMinimumOrderObserver
    {
        /// <summary>
        /// Kept only to reach the current order; nothing from the order is cached in this class.
        /// </summary>
        private IOrderService _orderService;
        public NewOrderToMinOrderDataTransformer(IOrderService orderService)
        {
            _orderService = orderService;
        }

        public async Task<bool> GetMinSizeActive()
        {
            return await _orderService.GetMinSizeActive();
        }

        public string GetOrderUnloadSelected()
        {
            // Returns null when there is no current order or no unload type.
            return _orderService.GetCurrentOrder()?.UnloadType?.Code;
        }

        public VehicleGroupingRequestDTO GetVehicleGroupingRequest(PromiseOriginResponseModel promiseOriginResponse)
        {
            if (promiseOriginResponse == null)
            {
                throw new ArgumentNullException(nameof(promiseOriginResponse));
            }

            OrderCoordinator order = _orderService.GetCurrentOrder();
            // isNewOrder is true here and false in the modify flow; both restriction lists stay
            // empty when no capacity entry matches.
            var requestVehicleGrouping = new VehicleGroupingRequestDTO
            {
                isNewOrder = true,
                ProductList = new List<VehicleGroupingProductRequestDTO>(),
                BolRestriction = new List<double>(),
                BulkRestriction = new List<double>()
            };
            var origenHeader = promiseOriginResponse.Header;

            if (origenHeader == null)
            {
                throw new ArgumentNullException(nameof(origenHeader));
            }

            // Matches on the order's unload type code and throws when no unload type is set; falls
            // back to unspecified entries like the modify flow.
            var origenHeadersQuantities = origenHeader?.Quantities
                                            .Where(x => order.UnloadType.Code == x.Unload)
                                            .ToArray();

            if (origenHeadersQuantities.Length == 0)
            {
                origenHeadersQuantities = origenHeader?.Quantities.Where(x => x.Unload == null).ToArray();
            }
            // Bag-unit entries fill BolRestriction and every other unit fills BulkRestriction,
            // appending each entry's capacities in order.
            foreach (var quantity in origenHeadersQuantities)
            {
                if (CementoConstants.MeasureUnitBags == quantity.MeasureUnit)
                {
                    requestVehicleGrouping.BolRestriction.AddRange(quantity.CapacityTon);
                }
                else
                {
                    requestVehicleGrouping.BulkRestriction.AddRange(quantity.CapacityTon);
                }
            }

            // Missing values fall back to defaults: no presentation gives Multiple 0 and
            // ProductCode "0", and no delivery date gives ticks 0, which formats as "0001-01-01".
            // Weight takes BonusQuantity, not a presentation weight. int.Parse still throws on a
            // non-numeric multiplo.
            var products = order.Products.Select(product => new VehicleGroupingProductRequestDTO
            {
                Description = product.ProductType ?? "",
                Multiple = int.Parse(product.Presentation?.multiplo ?? "0"),
                OrderDate = new DateTime(product.DeliveryDate?.DeliveryDate??0).ToString("yyyy-MM-dd"),
                Weight = product.BonusQuantity,
                GrossWeight = Convert.ToInt32(product.Presentation?.PesoBruto),
                Presentation = product.ProductType ?? "",
                ProductCode = (product.Presentation?.codigo ?? 0).ToString(),
                ProductName = product.Product?.nombre ?? "",
                ProductType = product.ProductType ?? "",
                Quantity = Convert.ToInt32(product.Quantity)
            });

            // The Select above is lazy, so the mapping, and any parse error it raises, runs at
            // this line.
            requestVehicleGrouping.ProductList.AddRange(products);

            return requestVehicleGrouping;
        }

        /// <summary>
        /// Only the client and the delivery type description fill the header; ship condition,
        /// creation hour and order date are sent empty. Each product becomes one detail. A
        /// presentation type that upper-cases to the SACOS name is sent with the bag unit, and any
        /// other type with the ton unit.
        /// </summary>
        public void GetRequestPromiseOrigin(out PromiseOriginRequestDTO promiseOrigin)
        {
            var order = _orderService.GetCurrentOrder();

            // Positions step by 10 in product order, so three products get "10", "20" and "30".
            var positionNumber = 10;

            promiseOrigin = new PromiseOriginRequestDTO()
            {
                Header = new PromiseOriginHeaderDTO()
                {
                    ClientID = order.Account.Client,
                    DeliveryType = order.DeliveryType.CodeDescription,
                    ShipConditionID = "",
                    CreationHour = "",
                    OrderDate = ""
                }
            };
            promiseOrigin.Details = new List<PromiseOriginDetailDTO>();

            foreach (var product in order.Products)
            {
                promiseOrigin.Details.Add(new PromiseOriginDetailDTO()
                {
                    TotalQuantity = (int)product.Quantity,
                    MaterialCode = product.Presentation.codigo.ToString(),
                    PositionNumber = positionNumber.ToString(),
                    UnitMeasure = product.Presentation.tipo.ToUpper() == ProductTypeEnum.SACOS.Name ? CementoConstants.MeasureUnitBags : CementoConstants.MeasureUnitTon
                });
                positionNumber += 10;
            }
        }

        /// <summary>
        /// Looks the code up among the current order's products, unlike the modify flow, which
        /// builds a new model from the service's product lookup.
        /// </summary>
        public DeliveryProductModel GetDeliveryProductModel(string productCode)
        {
            // Returns null when no product has this presentation code.
            var deliveryProductModel = _orderService.GetCurrentOrder().Products.FirstOrDefault(product => product.Presentation.codigo.ToString() == productCode);

            return deliveryProductModel;
        }

        /// <summary>
        /// Each edited entry updates only the first product with the same code and date. If two
        /// entries match one product, the later one in the list wins.
        /// </summary>
        public void SaveEditedOrder(List<VehicleGroupingResponseModel> listVehicleGrouping)
        {
            var order = _orderService.GetCurrentOrder();
            foreach (var grouping in listVehicleGrouping)
            {
                foreach (var productEdited in grouping.ProductList)
                {
                    // A product is matched by presentation code and by delivery date formatted as
                    // "yyyy-MM-dd"; edited entries with no match are skipped.
                    var ProductInformatin = order.Products.FirstOrDefault(prod => prod.Presentation.codigo.ToString() == productEdited.ProductCode && new DateTime(prod.DeliveryDate.DeliveryDate).ToString("yyyy-MM-dd") == productEdited.OrderDate);
                    if (ProductInformatin != null)
                    {
                        ProductInformatin.Quantity = Convert.ToInt64(productEdited.Quantity);
                    }
                }
            }
            // Lets listeners refresh their product views once all quantities are applied; nothing
            // happens if no handler is set.
            _orderService.ReloadProducts?.Invoke();
        }

        /// <summary>
        /// Throws when there is no current order or no delivery type set.
        /// </summary>
        public string GetOrderDeliveryType()
        {
            return _orderService.GetCurrentOrder().DeliveryType.Code;
        }
    }
}
