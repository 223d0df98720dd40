/*
 * Turns the order held by IModifyOrderService into the requests used for a minimum-order check,
 * and writes the results back into that order. It keeps no order state itself: each method asks
 * the service for the current order detail when called, so it sees whatever order the service
 * holds at that moment. The data flows along the method types. GetRequestPromiseOrigin builds a
 * promise-origin request. GetVehicleGroupingRequest takes a promise-origin response and builds a
 * vehicle-grouping request. SaveEditedOrder takes vehicle-grouping responses and copies their
 * quantities onto the order's details.
 */
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Response;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Domain.Request.MinimumOrder
{
    public class ModifyToMinOrderDataTransformer : IMinimumOrderObserver
    {
        private IModifyOrderService _orderService;
        public ModifyToMinOrderDataTransformer(IModifyOrderService orderService)
        {
            _orderService = orderService;
        }

        /// <summary>
        /// The service fills presentation and product through out parameters. ProductType reads
        /// presentation.tipo, so the service must return a non-null presentation here.
        /// </summary>
        public DeliveryProductModel GetDeliveryProductModel(string productCode)
        {
            _orderService.GetProductAndPresentation(productCode, out PresentationModel presentation, out ProductModel product);

            return new DeliveryProductModel()
            {
                Presentation = presentation,
                Product = product,
                ProductType = presentation.tipo
            };
        }

        public async Task<bool> GetMinSizeActive()
        {
            return await _orderService.GetMinSizeActive();
        }

        /// <summary>
        /// Reads Header directly, so a missing order or header throws here, whereas
        /// GetOrderUnloadSelected returns null in that case.
        /// </summary>
        public string GetOrderDeliveryType()
        {
            return _orderService.GetCurrentOrderDetail().Header.ShipCondCode;
        }

        public string GetOrderUnloadSelected()
        {
            return _orderService.GetCurrentOrderDetail()?.Header?.UnLoadType;
        }

        public void GetRequestPromiseOrigin(out PromiseOriginRequestDTO promiseOrigin)
        {
            var order = _orderService.GetCurrentOrderDetail();

            JsonSerializerSettings settings = new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.MicrosoftDateFormat
            };
            var orderModified = JsonConvert.SerializeObject(order, settings).ToString();

            // A ShipCondCode equal to the RETIRA code gives RETIRA; any other code, null included,
            // gives ENTREGA.
            var deliveryType = order.Header.ShipCondCode == DeliveryTypeEnum.RETIRA.Code ? DeliveryTypeEnum.RETIRA : DeliveryTypeEnum.ENTREGA;
            // Positions run 10, 20, 30 and so on: three details get "10", "20" and "30".
            var positionNumber = 10;

            // OrderDate uses DateOrder.ToString() with the current culture, not a fixed format.
            promiseOrigin = new PromiseOriginRequestDTO()
            {
                Header = new PromiseOriginHeaderDTO()
                {
                    ClientID = order.Header.ShipToCode,
                    DeliveryType = deliveryType.CodeDescription,
                    ShipConditionID = deliveryType.Code,
                    CreationHour = "",
                    OrderDate = order.Header.DateOrder.ToString()
                }
            };
            promiseOrigin.Details = new List<PromiseOriginDetailDTO>();

            foreach (var detail in order.Details)
            {
                // The (int) cast truncates the quantity, so 12.7 becomes 12. The bag unit constant
                // gives a SACOS description, and any other unit gives GRANEL.
                promiseOrigin.Details.Add(new PromiseOriginDetailDTO()
                {
                    TotalQuantity = (int)detail.Quantity,
                    MaterialCode = detail.ProductCode,
                    PositionNumber = positionNumber.ToString(),
                    UnitMeasure = detail.UomSales,
                    Presentation = detail.ProductDesc,
                    Description = detail.UomSales == CementoConstants.MeasureUnitBags ? ProductTypeEnum.SACOS.Name : ProductTypeEnum.GRANEL.Name
                });
                positionNumber += 10;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException when the response, its header, the current order or the
        /// order header is null. The order is fetched before these checks.
        /// </summary>
        public VehicleGroupingRequestDTO GetVehicleGroupingRequest(PromiseOriginResponseModel promiseOriginResponse)
        {
            if(promiseOriginResponse == null)
            {
                throw new ArgumentNullException(nameof(promiseOriginResponse));
            }
            var order = _orderService.GetCurrentOrderDetail();

            var requestVehicleGrouping = new VehicleGroupingRequestDTO
            {
                isNewOrder = false,
                ProductList = new List<VehicleGroupingProductRequestDTO>(),
                BolRestriction = new List<double>(),
                BulkRestriction = new List<double>()
            };
            var origenHeader = promiseOriginResponse.Header;

            if(origenHeader == null)
            {
                throw new ArgumentNullException(nameof(origenHeader));
            }

            if(order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            var orderHeader = order.Header;

            if (orderHeader == null)
            {
                throw new ArgumentNullException(nameof(orderHeader));
            }
            // Takes the capacity entries whose Unload equals the order's unload type. With unload
            // type "X" and entries "Y" and null, none match, so the next step falls back to the
            // entry with a null Unload.
            var origenHeadersQuantities = origenHeader?.Quantities.Where(x => orderHeader.UnLoadType == x.Unload).ToArray();

            if(origenHeadersQuantities.Length == 0)
            {
                origenHeadersQuantities = origenHeader?.Quantities.Where(x => x.Unload == null).ToArray();
            }
            foreach (var quantity in origenHeadersQuantities)
            {
                // Bag-unit capacities feed BolRestriction, and every other unit feeds
                // BulkRestriction.
                if (CementoConstants.MeasureUnitBags == quantity.MeasureUnit)
                {
                    requestVehicleGrouping.BolRestriction.AddRange(quantity.CapacityTon);
                }
                else
                {
                    requestVehicleGrouping.BulkRestriction.AddRange(quantity.CapacityTon);
                }
            }

            foreach (var product in order.Details)
            {
                // One product without a presentation makes the whole method return null instead of
                // a partial request.
                _orderService.GetProductAndPresentation(product.ProductCode, out PresentationModel? presentation, out ProductModel? productModel);
                
                if (presentation == null)
                {
                    return null;
                }

                // int.Parse throws on a non-numeric multiplo. Convert.ToInt32 rounds half to even,
                // so a weight of 42.5 becomes 42.
                requestVehicleGrouping.ProductList.Add(new VehicleGroupingProductRequestDTO
                {
                    Description = presentation.tipo,
                    Multiple = int.Parse(presentation.multiplo),
                    OrderDate = product.DeliveryDate,
                    Weight = presentation.PesoBruto,
                    GrossWeight = Convert.ToInt32(presentation.PesoBruto),
                    Presentation = presentation.descripcion,
                    ProductCode = presentation.codigo.ToString(),
                    ProductName = product.ProductDesc,
                    ProductType = presentation.tipo,
                    Quantity = Convert.ToInt32(product.Quantity)
                });
            }

            return requestVehicleGrouping;
        }

        /// <summary>
        /// Matches each order detail to a grouping by dispatch date, then to a product by code, and
        /// copies that quantity onto the detail.
        /// </summary>
        public void SaveEditedOrder(List<VehicleGroupingResponseModel> listVehicleGrouping)
        {
            var order = _orderService.GetCurrentOrderDetail();

            foreach (var product in order.Details)
            {
                // The delivery date is parsed with the invariant culture and reformatted as
                // yyyy-MM-dd so it can be compared as text with DispatchDate. An unparsable date
                // throws FormatException.
                var productDeliveryDate = DateTime.Parse(product.DeliveryDate, System.Globalization.CultureInfo.InvariantCulture);
                // If no grouping has that date, or no product has that code, FirstOrDefault
                // returns null and the next dereference throws NullReferenceException.
                var productEdited = listVehicleGrouping.FirstOrDefault(date => productDeliveryDate.ToString("yyyy-MM-dd") == date.DispatchDate)
                                    .ProductList.FirstOrDefault(prod => product.ProductCode == prod.ProductCode);

                product.Quantity = productEdited.Quantity;
            }
        }
    }
}
