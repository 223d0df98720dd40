/*
 * Drives viewing, cancelling and modifying one cement order, keeping the loaded order in shared
 * state. GetDetailOrder loads the order, computes the delivered fraction and fills the client's
 * product catalog. Edits arrive through LineEdited and CheckModify, which applies quantity and
 * date changes to the loaded lines after checking sales multiples. CheckAvailability then fetches
 * promised dates and prices and merges them into lines and header, and ModifyOrder folds the lines
 * back into that response and submits it. Most public operations catch service errors and report
 * them through ShowMessage or ShowExceptionMessage, asking for navigation or reloads through
 * GoBack and ReloadData.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Common.Cemento.Resources;
using Constants.Base;
using Domain.Base.Models;
using Domain.Base.Services.PortalLogin;
using Domain.Cemento.Models;
using Domain.Request;
using Domain.Response;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Cemento.Repositories.WS;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    public class ModifyOrderService : IModifyOrderService
    {
        /// <summary>
        /// Order loaded by GetDetailOrder; availability, modify and edit steps change its lines and
        /// header in place, and the cancel and request builders read from it.
        /// </summary>
        private GetOrderDetailResponseModel _currentOrderDetail;
        private readonly IMapper _mapper;
        private readonly IUserPreferencesDependency _userPreferencesDependency;
        private readonly IOrderService _orderService;
        private readonly IWsOrderRepository _orderRepository;
        private readonly UserModel _userModel;
        private readonly Domain.Base.Models.User.UserProfileModel _userProfileModel;
        private readonly IWsProductRepository _wsProductRepository;
        private readonly IDeviceRepository _deviceRepo;

        /// <summary>
        /// Catalog loaded for the order's sold-to and ship-to accounts; CheckModify and
        /// GetProductAndPresentation search its presentations by product code.
        /// </summary>
        public ProductListModel ProductListInRepo { get; private set; }
        /// <summary>
        /// Set by the caller to the edited copy of a line before calling CheckModify; it is matched
        /// to the loaded line by NumPosition.
        /// </summary>
        public OrderDetailModel LineEdited { get; set; }
        /// <summary>
        /// Becomes true when CheckModify sees a quantity or date difference, and is cleared on
        /// every order load.
        /// </summary>
        public bool ModifyHasChanges { get; private set; }
        /// <summary>
        /// Promise-and-price response from the last CheckAvailability; ModifyOrder reuses it as the
        /// modify payload, and a successful modify clears it.
        /// </summary>
        public PromiseAndPricesResponseModel LastAvailabilityResponse { get; private set; }
        /// <summary>
        /// Fraction from 0 upward of non-cancelled quantity already delivered; ValidateCancelAsync
        /// treats exactly 1 as fully delivered.
        /// </summary>
        public double? DeliveredPercent { get; set; }
        public bool OrderIsLocked { get; private set; } = false;

        /// <summary>
        /// Handlers return a Task that callers await; the second argument is a callback the handler
        /// may run after showing the message, or null.
        /// </summary>
        public event ShowMessageHandler ShowMessage;
        public event ShowExceptionMessageHandler ShowExceptionMessage;
        public event ReliadDataHandler ReloadData;
        public event ChangeAvailavilityStateHandler ChangeAvailability;
        public event GoBackHandler GoBack;
        public event Action<bool> ShowLoader;
        public ModifyOrderService(IOrderService orderService,
            IWsOrderRepository orderRepository,
            IUserPreferencesDependency userPreferencesDependency,
            IUserPortalLoginService userPortalLoginService,
            IMapperDependency mapperDependency,
            IDeviceRepository deviceRepo,
            IWsProductRepository wsProductRepository)
        {
            _orderService = orderService;
            _orderRepository = orderRepository;
            _userPreferencesDependency = userPreferencesDependency;
            // User and profile are read once here, so the cancel and modify requests use the
            // identity current when the service was built.
            _userModel = userPortalLoginService.GetUser();
            _userProfileModel = userPortalLoginService.GetCurrentUserProfile();
            _mapper = mapperDependency.GetMapper();
            _deviceRepo = deviceRepo;
            _wsProductRepository = wsProductRepository;
        }

        public GetOrderDetailResponseModel GetCurrentOrderDetail()
        {
            return _currentOrderDetail;
        }
        public async Task<bool> GetMinSizeActive()
        {
            // Returns the flag the order repository reads from the edit-authorization endpoint,
            // given a relative path and a base address.
            return await _orderRepository.GetMinSizeActive("col/cement/general//api/Orders/getAutorizeEditOrder", "https://api.cementportal.example/");
        }

        public async Task<GetOrderDetailResponseModel> GetDetailOrder(string orderNumber, string clientCode)
        {
            // Order of steps matters: the percentage and the catalog both read the detail just
            // loaded, and the catalog query needs its header account codes.
            try
            {
                await GetOrderDetailData(orderNumber, clientCode);
                GetDeliveredPercentage();
                ModifyHasChanges = false;
                await GetProductData();
            }
            catch (WSValidationMessageException e)
            {
                // Validation and business errors show their text and then ask the view to go back
                // with false.
                ShowMessage?.Invoke(e.Message, () => GoBack?.Invoke(false));
            }
            catch (BusinessRuleException e)
            {
                ShowMessage?.Invoke(e.Message, () => GoBack?.Invoke(false));
            }
            catch (Exception ex)
            {
                // Other errors go to the exception handler with the order number, today's date and
                // the exception text.
                ShowExceptionMessage?.Invoke(ex, CementoConstants.ErrorOrderDetailRequest, string.Format(
                        CementoConstants.ErrorOrderDetailDetail,
                        orderNumber,
                        DateTime.Today,
                        ex.Message));
            }

            // Returns whatever is stored, which after a failure may be null or an earlier order.
            return _currentOrderDetail;
        }

        /// <summary>
        /// Sends the stored NIT with the order and client codes and keeps only the first returned
        /// detail; an empty result leaves null.
        /// </summary>
        private async Task GetOrderDetailData(string orderNumber, string clientCode)
        {
            var request = new GetOrderDetailRequestModel()
            {
                Nit = _userPreferencesDependency.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                OrderNumber = orderNumber,
                ClientCode = clientCode,
                IsApp = true
            };

            var orderDetailResponse = await _orderService.GetOrderDetail(request);

            _currentOrderDetail = orderDetailResponse.FirstOrDefault();
        }

        private void GetDeliveredPercentage()
        {
            // Sums only non-cancelled lines: lines of 10 and 20 with 5 and 10 delivered give 15 /
            // 30 = 0.5; a cancelled line adds to neither sum.
            double totalQuantity = 0, deliveredQuantity = 0;

            if (_currentOrderDetail == null)
            {
                return;
            }

            foreach (var linea in _currentOrderDetail.Details)
            {
                totalQuantity += !linea.IsCancelLine ? linea.Quantity : 0;
                deliveredQuantity += !linea.IsCancelLine ? linea.StateTraking.Delivered : 0;
            }

            // When all active quantity is zero the result is 0 rather than a division by zero.
            DeliveredPercent = totalQuantity > 0 ? (deliveredQuantity / totalQuantity) : 0;
        }

        /// <summary>
        /// Returns true only when validation passes and the cancel call raises no exception; every
        /// handled error yields false.
        /// </summary>
        public async Task<bool> CancelOrder()
        {
            if (!await ValidateCancelAsync())
            {
                return false;
            }

            // The request cancels the whole order and lists every loaded line.
            OrderCancelRequestBuilder(out CancelOrderRequestModel cancelOrderRq);

            try
            {
                await _orderService.CancelOrder(cancelOrderRq);

                return true;
            }
            catch (WSValidationMessageException e)
            {
                // The handler's task is waited on synchronously, as is the GoBack task inside the
                // callback.
                ShowMessage?.Invoke(e.Message, () => GoBack?.Invoke(false).Wait()).Wait();
            }
            catch (BusinessRuleException e)
            {
                ShowMessage?.Invoke(e.Message, () => GoBack?.Invoke(false).Wait()).Wait();
            }
            catch (Exception ex)
            {
                ShowExceptionMessage?.Invoke(ex, CementoConstants.ErrorCancelOrderlRequest, string.Format(CementoConstants.ErrorCancelOrderDetail, _currentOrderDetail?.Header.OrderNumber, DateTime.Today, ex.Message));
            }

            return false;
        }

        /// <summary>
        /// A fully delivered order, or one with any dispatched line, cannot be cancelled; each case
        /// shows its own message and returns false.
        /// </summary>
        private async Task<bool> ValidateCancelAsync()
        {
            var linesAvailableToCancel = _currentOrderDetail?.Details.Where((lin) => lin.StateTraking.Dispatched > 0).ToList();

            if (DeliveredPercent == 1)
            {
                await ShowMessage?.Invoke(Messages.CancelOrderDelivered, null);
                return false;
            }
            else if (linesAvailableToCancel != null && linesAvailableToCancel.Count() > 0)
            {
                await ShowMessage?.Invoke(Messages.CancelOrderDispatching, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Cancels a single line; on success shows a confirmation whose callback asks for a reload
        /// with true.
        /// </summary>
        public async Task CancelLineOrder(OrderDetailModel model)
        {
            CancelOrderRequestModel cancelRequest;
            GetRequestCancelLine(out cancelRequest, model);

            try
            {
                await _orderService.CancelOrder(cancelRequest);

                if (ShowMessage != null)
                {
                    await ShowMessage(Messages.ProductCanceled, () => ReloadData?.Invoke(true));
                }
            }
            catch (WSValidationMessageException e)
            {
                if (ShowMessage != null)
                {
                    await ShowMessage(e.Message, () => GoBack?.Invoke(false));
                }
            }
            catch (BusinessRuleException e)
            {
                if (ShowMessage != null)
                {
                    await ShowMessage(e.Message, () => GoBack?.Invoke(false));
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors include the order number, the line's product code and the
                // current time in the detail text.
                ShowExceptionMessage?.Invoke(ex, CementoConstants.ErrorCancelLineRequest,
                    string.Format(CementoConstants.ErrorCancelLineDetail,
                    _currentOrderDetail?.Header?.OrderNumber,
                    model.ProductCode,
                    DateTime.Now,
                    ex.Message));
            }
        }

        /// <summary>
        /// The request is built before the try block, so an error while building it reaches the
        /// caller instead of the handlers.
        /// </summary>
        public async Task CheckAvailability()
        {
            var request = GetRequestPromiseAndPrices();

            try
            {
                LastAvailabilityResponse = await _orderService.GetPromiseAndPrices(request);

                // The merge throws WsControlledErrorException when either the response or the
                // loaded order is null, and the handlers here report it.
                await UpdateLinesAvailavilityAsync();
            }
            catch (WSValidationMessageException e)
            {
                await ShowMessage?.Invoke(e.Message, null);
            }
            catch (Exception ex)
            {
                ShowExceptionMessage?.Invoke(ex, CementoConstants.ErrorAvailabilityRequest,
                    string.Format(CementoConstants.ErrorAvailabilityDetail,
                    _currentOrderDetail?.Header?.OrderNumber,
                    DateTime.Now,
                    ex.Message));
            }
        }

        /// <summary>
        /// Merges the promise-and-price response into the loaded lines matched by NumPosition, then
        /// copies the header totals; unmatched positions are skipped.
        /// </summary>
        private async Task UpdateLinesAvailavilityAsync()
        {
            bool hasUpdateFecha = false;

            if (LastAvailabilityResponse == null || _currentOrderDetail == null)
            {
                throw new WsControlledErrorException();
            }

            foreach (var item in LastAvailabilityResponse.Positions)
            {
                var product = _currentOrderDetail.Details.FirstOrDefault(pr => item.NumPosition == pr.NumPosition);
                if (product != null)
                {
                    // The flag latches: once any promised date is later than a line's stored date,
                    // later lines do not reset it.
                    if (!hasUpdateFecha)
                    {
                        hasUpdateFecha = item.DeliveryDate > DateTime.Parse(product.DeliveryDate);
                    }

                    // A line never moves earlier: with a stored day D and a promised day D+2 the
                    // date becomes D+2 as yyyy-MM-dd, while a promised D-1 keeps D.
                    product.DeliveryDate = item.DeliveryDate < DateTime.Parse(product.DeliveryDate) ? product.DeliveryDate : item.DeliveryDate.ToString("yyyy-MM-dd");
                    // MinDate always takes the promised date, even when the stored date is kept.
                    product.MinDate = item.DeliveryDate;
                    product.ValueTotal = item.Price.TotalValue;
                    product.ValueFreight = item.Price.Freight;
                    product.ValueIva = item.Price.Iva;
                    product.ValueNeto = item.Price.Net;
                }
            }

            _currentOrderDetail.Header.NetoAmount = LastAvailabilityResponse.Header.SubTotalPrice;
            _currentOrderDetail.Header.Amount = LastAvailabilityResponse.Header.TotalPrice;
            _currentOrderDetail.Header.Freight = LastAvailabilityResponse.Header.TotalFlete;
            _currentOrderDetail.Header.Unload = LastAvailabilityResponse.Header.DownloadPrice;
            _currentOrderDetail.Header.TaxAmount = LastAvailabilityResponse.Header.TaxPrice;

            // The user is told once, however many lines moved to a later date.
            if (hasUpdateFecha)
            {
                await ShowMessage?.Invoke(Messages.DeliveryDateChanged, null);
            }
        }

        /// <summary>
        /// Needs LastAvailabilityResponse from a prior CheckAvailability; the payload is built from
        /// it outside the try block.
        /// </summary>
        public async Task<bool> ModifyOrder()
        {
            GetRequestOrderUpdate();

            try
            {
                var modifyResponse = await _orderService.ModifyOrder(LastAvailabilityResponse);
                await ValidateModifyResponseAsync(modifyResponse);
                // True only when the service reports no error message; ValidateModifyResponseAsync
                // has already shown any message.
                return modifyResponse.ErrorMessage == null;
            }
            catch (WSValidationMessageException e)
            {
                await ShowMessage.Invoke(e.Message, async () => await GoBack?.Invoke(false));
            }
            catch (BusinessRuleException e)
            {
                await ShowMessage.Invoke(e.Message, async () => await GoBack?.Invoke(false));
            }
            catch (Exception ex)
            {
                ShowExceptionMessage?.Invoke(ex,
                    CementoConstants.ErrorUpdatelRequest,
                    string.Format(CementoConstants.ErrorUpdateDetail, LastAvailabilityResponse?.Header?.OrderNumber ?? _currentOrderDetail?.Header?.OrderNumber, DateTime.Today, ex.Message));
            }

            return false;
        }

        /// <summary>
        /// On success clears LastAvailabilityResponse, so the next modify needs a fresh
        /// availability check, and copies each line's new pending total and hash from the response
        /// by position.
        /// </summary>
        private async Task ValidateModifyResponseAsync(ModifyOrderResponseModel modifyResponse)
        {
            if (modifyResponse.ErrorMessage == null)
            {
                LastAvailabilityResponse = null;

                foreach (var currentProduct in _currentOrderDetail.Details)
                {
                    var newTotal = modifyResponse.Details.FirstOrDefault(resp => resp.PositionNumber == currentProduct.NumPosition);
                    currentProduct.StateTraking.Pending = newTotal.TotalQuantity;
                    currentProduct.ProductHash = newTotal.ProductHash;
                }
            }
            else
            {
                await ShowMessage.Invoke(modifyResponse.ErrorMessage, null);
            }
        }

        /// <summary>
        /// Applies LineEdited to the loaded line with the same position; when quantity or date
        /// differs it sets ModifyHasChanges and copies the date, then ends by asking the view to go
        /// back with true.
        /// </summary>
        public async Task CheckModify()
        {
            var productEditing = _currentOrderDetail
                .Details
                .FirstOrDefault(pro => pro.NumPosition == LineEdited?.NumPosition);

            // Both dates are parsed here, so an unparseable date throws before the line is
            // touched.
            var _editedDate = DateTime.Parse(LineEdited?.DeliveryDate);
            var _productEditingDate = DateTime.Parse(productEditing.DeliveryDate);

            if (LineEdited?.Quantity != productEditing.Quantity || LineEdited.DeliveryDate != productEditing.DeliveryDate)
            {
                ModifyHasChanges = true;
                productEditing.DeliveryDate = LineEdited?.DeliveryDate;

                // For each catalog product, a presentation matching the edited code sends the
                // quantity through the multiple check; a product without one sets the quantity
                // directly.
                foreach (var product in ProductListInRepo.Products)
                {
                    var presentation = product.presentaciones.FirstOrDefault(prese => prese.codigo.ToString() == LineEdited.ProductCode);

                    if (presentation != null)
                    {
                        if (CheckMultiplo(productEditing, presentation, out string message))
                        {
                            continue;
                        }
                        else
                        {
                            // A quantity that is not a multiple has already been rounded on the
                            // line; the user sees the fix and the view goes back with true without
                            // checking further products.
                            await ShowMessage.Invoke(message, null);
                            await GoBack.Invoke(true);
                            return;
                        }
                    }
                    else
                    {
                        productEditing.Quantity = LineEdited.Quantity;
                    }
                }
            }

            await GoBack.Invoke(true);
        }

        /// <summary>
        /// Returns the first catalog product and presentation whose code text equals the search
        /// value; both stay null when none matches.
        /// </summary>
        public void GetProductAndPresentation(string productToSearch, out PresentationModel presentation, out ProductModel product)
        {
            presentation = null;
            product = null;

            foreach (var pro in ProductListInRepo?.Products)
            {
                var presentationAux = pro.presentaciones.FirstOrDefault(prese => prese.codigo.ToString() == productToSearch);
                if (presentationAux != null)
                {
                    presentation = presentationAux;
                    product = pro;
                    break;
                }
            }
        }

        /// <summary>
        /// Checks LineEdited.Quantity against the presentation's multiple, where 0 counts as 1; an
        /// exact multiple is copied to the line and returns true with an empty message.
        /// </summary>
        private bool CheckMultiplo(OrderDetailModel productEditing, PresentationModel presentation, out string mesage)
        {
            int multiplo = int.Parse(presentation.multiplo);

            if (multiplo == 0)
            {
                multiplo = 1;
            }

            // Examples with multiple 10: 20 gives 2.0 and is accepted; 25 gives fraction 0.5 and
            // rounds down to 20; 27 gives 0.7 and rounds up to 30.
            var division = LineEdited.Quantity / multiplo;
            double integerPart = Math.Floor(division);
            double decimalPart = division - integerPart;

            if (decimalPart.Equals(0))
            {
                productEditing.Quantity = LineEdited.Quantity;
            }
            else
            {
                if (decimalPart <= 0.5)
                {
                    // A quantity below one multiple never rounds to zero: 3 with multiple 10 gives
                    // 0.3 and becomes 10.
                    integerPart = integerPart == 0 ? 1 : integerPart;
                    var solapin = (long)integerPart * multiplo;
                    mesage = ShowProductQuantityFixed(productEditing, LineEdited.QuantityOld, solapin, multiplo, presentation.unidadMedida);
                    return false;
                }
                else
                {
                    var solapin = (long)(integerPart + 1) * multiplo;
                    mesage = ShowProductQuantityFixed(productEditing, LineEdited.QuantityOld, solapin, multiplo, presentation.unidadMedida);
                    return false;
                }
            }
            mesage = string.Empty;
            return true;
        }

        /// <summary>
        /// Writes the corrected quantity onto the line and formats the message with the multiple,
        /// the new quantity and the unit.
        /// </summary>
        private string ShowProductQuantityFixed(OrderDetailModel model, double quantityOld, long quantity, int multiple, string unidad)
        {
            model.Quantity = quantity;
            return string.Format(Messages.ProductQuantityFixed, multiple, quantity, unidad);
        }

        private async Task GetProductData()
        {
            // The catalog is replaced with an empty list before the query, so a failed or empty
            // query leaves no products from a previous order.
            ProductListInRepo = new ProductListModel()
            {
                Products = new List<ProductModel>()
            };

            var device = _deviceRepo.GetCurrentDevice();

            var account = new AccountEntity
            {
                Client = _currentOrderDetail.Header.SoldToCode
            };

            var accountShip = new AccountEntity
            {
                Client = _currentOrderDetail.Header.ShipToCode
            };

            // Queries products for the order's sold-to and ship-to accounts, with the user mapped
            // to the infrastructure user entity and the current device.
            var prodQueryResult = await _wsProductRepository.GetAllByAccountAsync(account, accountShip, _mapper.Map<Infraestructure.Base.Entities.UserEntity>(_userModel), device);
            if (prodQueryResult != null && prodQueryResult.Count > 0)
            {
                foreach (var item in prodQueryResult)
                {
                    // Each result group's products are mapped and appended, so the catalog holds
                    // every group's products in order.
                    var products = _mapper.Map<List<ProductModel>>(item.Products);
                    ProductListInRepo.Products.AddRange(products);
                }
            }
        }

        /// <summary>
        /// Builds a whole-order cancel with the default reason, carrying every line's own reason,
        /// date, hash and cancel flag.
        /// </summary>
        private void OrderCancelRequestBuilder(out CancelOrderRequestModel cancelOrderRq)
        {
            cancelOrderRq = new CancelOrderRequestModel
            {
                NumberOrder = _currentOrderDetail.Header.OrderNumber,
                ReasonReject = CementoConstants.DefaultReasonReject,
                IsCancelAll = true,
                Client = _userPreferencesDependency.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                Company = _userProfileModel.CompanyName,
                WayToPay = _currentOrderDetail.Header.PayConditionDesc,
                TypeDownload = _currentOrderDetail.Header.UnLoadTypeDesc,
                PurchaseOrder = _currentOrderDetail.Header.PurOrder,
                EmailUser = _userModel.Email,
                Details = new List<CancelProductDetailRequestModel>()
            };

            foreach (var item in _currentOrderDetail.Details)
            {
                // A non-numeric position is sent as 0 because TryParse leaves the default.
                int.TryParse(item.NumPosition, out int position);

                cancelOrderRq.Details.Add(new CancelProductDetailRequestModel
                {
                    CodeProduct = item.ProductCode,
                    Position = position,
                    ReasonReject = item.ReasonReject,
                    DeliveryDate = item.DeliveryDate,
                    ProductHash = item.ProductHash,
                    IsCancel = item.IsCancelLine
                });
            }
        }

        /// <summary>
        /// Copies each matching line's date and hash into the response positions, and the
        /// response's quantity and tracking counts back onto the line, then fills the header fields
        /// the modify service reads.
        /// </summary>
        private void GetRequestOrderUpdate()
        {
            foreach (var item in LastAvailabilityResponse.Positions)
            {
                var product = _currentOrderDetail.Details.FirstOrDefault(mod => mod.NumPosition == item.NumPosition);

                if (product != null)
                {
                    item.DeliveryDate = DateTime.Parse(product.DeliveryDate);
                    // Sends the date also as a round-trip ISO 8601 string after conversion to UTC.
                    item.DeliveryFormatDate = DateTime.Parse(product.DeliveryDate).ToUniversalTime().ToString("o");
                    item.ProductHash = product.ProductHash;

                    // Quantity text is parsed with the invariant culture, so a dot is the decimal
                    // separator whatever the device culture.
                    product.Quantity = double.Parse(item.Quantity, CultureInfo.InvariantCulture);
                    product.StateTraking.Delivered = item.CountLineDelivered;
                    product.StateTraking.Dispatched = item.CountLineDispatched;
                    product.StateTraking.Pending = item.CountLinePending;
                }
            }

            LastAvailabilityResponse.Header.IdText = CementoConstants.IdTextCode;
            LastAvailabilityResponse.Header.Client = _userModel.Nit;
            LastAvailabilityResponse.Header.Company = _currentOrderDetail.Header.ShitoDesc;
            LastAvailabilityResponse.Header.WayToPay = _currentOrderDetail.Header.PayConditionDesc?.TrimEnd();
            LastAvailabilityResponse.Header.TypeDownload = _currentOrderDetail.Header.UnLoadTypeDesc?.TrimEnd();
            LastAvailabilityResponse.Header.EmailUser = _userModel.Email;
            LastAvailabilityResponse.Header.IsApp = true;
        }

        /// <summary>
        /// Lists every loaded line with its product, date, plant and quantity; unlike the cancel
        /// builders, int.Parse throws on a non-numeric position.
        /// </summary>
        private PromiseAndPricesRequestModel GetRequestPromiseAndPrices()
        {
            var request = new PromiseAndPricesRequestModel
            {
                NumberOrder = _currentOrderDetail.Header.OrderNumber,
                Details = new List<PromiseAndPriceDetailsRequestModel>()
            };

            foreach (var item in _currentOrderDetail.Details)
            {
                request.Details.Add(new PromiseAndPriceDetailsRequestModel
                {
                    CodProduct = item.ProductCode,
                    Date = item.DeliveryDate,
                    Position = int.Parse(item.NumPosition),
                    PlantCode = item.PlantCode,
                    Quantity = item.Quantity
                });
            }

            return request;
        }

        /// <summary>
        /// Builds a cancel request holding only the given line, marked as cancelled.
        /// </summary>
        private void GetRequestCancelLine(out CancelOrderRequestModel cancelRequest, OrderDetailModel model)
        {
            int.TryParse(model.NumPosition, out int position);

            cancelRequest = new CancelOrderRequestModel
            {
                NumberOrder = _currentOrderDetail.Header.OrderNumber,
                Client = _userPreferencesDependency.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                Company = _userProfileModel.CompanyName,
                WayToPay = _currentOrderDetail.Header.PayConditionDesc,
                TypeDownload = _currentOrderDetail.Header.UnLoadTypeDesc,
                PurchaseOrder = _currentOrderDetail.Header.PurOrder,
                EmailUser = _userModel.Email,
                Details = new List<CancelProductDetailRequestModel>()
                {
                    new CancelProductDetailRequestModel
                    {
                         // A line without its own reject reason uses the default reason.
                         CodeProduct = model.ProductCode,
                         Position = position,
                         ReasonReject = model.ReasonReject ?? CementoConstants.DefaultReasonReject,
                         DeliveryDate = model.DeliveryDate,
                         ProductHash = model.ProductHash,
                         IsCancel = true
                    }
                }
            };
        }
    }
}
