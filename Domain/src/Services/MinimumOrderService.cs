/*
 * Runs a minimum-order check for an order being placed. It asks the observer and a web-service
 * repository for a promise-origin answer and a per-date vehicle grouping, then keeps that grouping
 * as the list of dates the view edits. GetInitialData must run first. ValidateMinimumOrder then
 * fetches the grouping and opens the modal when some date fails. The view then changes the
 * selected date and the quantities, and each of those methods reads or writes the selected entry
 * of _listVehicleGrouping. Confirm rounds quantities to their multiples, then either hands the
 * edited list to the observer or re-queries both services with the edited quantities and updates
 * the confirm-button state.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Exceptions;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Common.Enum.Utils;
using Common.Exceptions;
using Constants.Base;
using Domain.Cemento.Models;
using Domain.Request.MinimumOrder;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;
using Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Messages = Common.Cemento.Resources.Messages;

namespace Domain.Services
{
    public class MinimumOrderService : IMinimumOrderService
    {
        /// <summary>
        /// Stores the contingency flag when GetInitialData hits a ContingencyException.
        /// </summary>
        private IUserPreferencesDependency _userPreferences;
        private IWsOrderRepository _wsOrderRepositoty;
        private IMapper _mapper;

        /// <summary>
        /// Set by GetMinSizeIsActive during GetInitialData. While false, GetValidationRestrict
        /// skips the whole check.
        /// </summary>
        private bool _minOrderIsActive;
        /// <summary>
        /// Null until the first GetVehicleGrouping call, which replaces the whole list on every
        /// call. The view's selection lives in the IsSelectedDate flag of its entries.
        /// </summary>
        private List<VehicleGroupingResponseModel> _listVehicleGrouping;
        /// <summary>
        /// Once true, ValidateMinimumOrder returns false at once. Only a later successful
        /// GetInitialData clears it.
        /// </summary>
        private bool _contingencyActive;
        /// <summary>
        /// Starts as WAIT when the modal opens. It becomes LOAD after any quantity edit, and
        /// Confirm sets it to INVALID or WAIT after re-querying.
        /// </summary>
        private MinOrderStateEnum _changesState;

        /// <summary>
        /// Written by GetPromiseOrigin. ValidateMinimumOrder, GetValidationRestrict and
        /// GetVehicleGroupingRequest read its Header, so it must be loaded before they run.
        /// </summary>
        public PromiseOriginResponseModel PromiseOriginResponseModel { get; private set; }

        public event Action GoPreviousStep;
        public ShowExceptionMessageHandler ShowException { get; set; }
        public IMinimumOrderObserver MinimumOrderObserver { get; set; }
        public Action ShowMinimumOrderModal { get; set; }
        public Action<string, Action> ShowMessage { get; set; }
        public Action DateReloadView { get; set; }
        public Action<MinOrderStateEnum> ChangeConfirmButtonState { get; set; }

        public MinimumOrderService(IWsOrderRepository wsOrderRepositoty, IUserPreferencesDependency userPreferences, IMapperDependency mapperDependency)
        {
            _userPreferences = userPreferences;
            _wsOrderRepositoty = wsOrderRepositoty;
            // The mapper is taken once here and reused for every DTO-to-model mapping.
            _mapper = mapperDependency.GetMapper();
        }

        public async Task GetInitialData()
        {
            PromiseOriginRequestDTO promise;
            // The observer fills the request through an out parameter. The same request is sent
            // unchanged to GetPromiseOrigin.
            MinimumOrderObserver.GetRequestPromiseOrigin(out promise);

            try
            {
                // The min-size flag is fetched before the promise origin. If that fetch throws,
                // the promise origin is not requested.
                await GetMinSizeIsActive();
                await GetPromiseOrigin(promise);
                // Cleared only when both calls succeed.
                _contingencyActive = false;
            }
            catch (ContingencyException)
            {
                _contingencyActive = true;
                // Also persisted in user preferences, so code outside this service can see
                // contingency mode.
                _userPreferences.StoreBoolValue(GlobalConfig.Contingency, true);
            }
            catch (WsControlledErrorException)
            {
                // GetMinSizeIsActive and GetPromiseOrigin have already reported the error through
                // ShowException before throwing this.
                GoPreviousStep?.Invoke();
                // Volver atras gráficamente
            }
            catch (Exception ex)
            {
                ShowException?.Invoke(ex, "Cemento - Validación de orden minima => MinimumOrderService.GetInitialData()", null);
            }
        }

        public async Task<bool> ValidateMinimumOrder()
        {
            if (_contingencyActive) return false;

            // The observer builds the grouping request from the promise origin loaded in
            // GetInitialData.
            VehicleGroupingRequestDTO vehicleRequest = MinimumOrderObserver.GetVehicleGroupingRequest(PromiseOriginResponseModel);

            if (vehicleRequest == null) return false;

            // Returning false here means no minimum-order check applies to this order.
            if (!GetValidationRestrict(vehicleRequest)) return false;

            try
            {
                await GetVehicleGrouping(vehicleRequest);

                // Forces the first date to be the selection when the modal opens. If the list was
                // just created, GetVehicleGrouping restored no selection.
                _listVehicleGrouping.FirstOrDefault().IsSelectedDate = true;

                var invalidDate = _listVehicleGrouping.FirstOrDefault(date => !date.State);
                // Every date has State true, so the order already meets the minimum and no modal
                // is shown.
                if (invalidDate == null) return false;

                _changesState = MinOrderStateEnum.WAIT;
                // True is returned after the modal is shown. True is also returned when the
                // grouping call fails.
                ShowMinimumOrderModal?.Invoke();
            }
            catch (WsControlledErrorException)
            {
                return true;
            }
            catch (Exception ex)
            {
                ShowException?.Invoke(ex, "Cemento - Validación de orden minima => MinimumOrderService.GetInitialData()", null);
                return true;
            }

            return true;
        }

        public List<VehicleGroupingResponseModel> GetChargesByDate()
        {
            return _listVehicleGrouping;
        }

        public MinOrderStateEnum GetStateOfChangeButton()
        {
            return _changesState;
        }

        public void ChangeDateSelected(VehicleGroupingResponseModel dateSelected)
        {
            // All is used only to visit every element. The lambda always returns true, so no entry
            // is skipped and every flag is cleared.
            _listVehicleGrouping.All(delivery => { delivery.IsSelectedDate = false; return true; });
            // IndexOf uses the list's equality. An entry not in the list gives -1, and the indexer
            // then throws.
            int position = _listVehicleGrouping.IndexOf(dateSelected);
            _listVehicleGrouping[position].IsSelectedDate = true;
        }

        public List<VehicleGroupingProductResponseModel> GetProductOfDateSelected()
        {
            // Throws a NullReferenceException when no entry is flagged as selected.
            return _listVehicleGrouping.FirstOrDefault(date => date.IsSelectedDate).ProductList;
        }

        public List<VehicleGroupingVehicleResponseModel> GetVehiclesOfDateSelected()
        {
            return _listVehicleGrouping.FirstOrDefault(date => date.IsSelectedDate).VehicleList;
        }

        public void ChangeProductQuantity(VehicleGroupingProductResponseModel vehicleGroupProduct, string quantity)
        {
            double quantityParsed = 0;
            // The state moves to LOAD before validation, so even an empty or rejected input marks
            // the modal as edited.
            _changesState = MinOrderStateEnum.LOAD;

            if (string.IsNullOrEmpty(quantity))
            {
                // An empty input is treated as a quantity of zero. ValidateOrder later rejects a
                // zero quantity.
                vehicleGroupProduct.Quantity = quantityParsed;
                return;
            }

            if (!double.TryParse(quantity, out quantityParsed))
            {
                ShowMessage?.Invoke(Messages.InvalidQuantityMessage, null);
                // On a non-numeric input the product keeps its previous quantity.
                return;
            }
            vehicleGroupProduct.Quantity = quantityParsed;
        }

        public string ChangeProductQuantityCustom(VehicleGroupingProductResponseModel vehicleGroupProduct, string quantity)
        {
            double quantityParsed = 0;

            // The lookup goes through the observer by product code. SetQuantity then writes to the
            // selected date's product whose code equals this model's Presentation.codigo.
            DeliveryProductModel deliveryProduct = MinimumOrderObserver.GetDeliveryProductModel(vehicleGroupProduct.ProductCode);

            _changesState = MinOrderStateEnum.LOAD;

            if (string.IsNullOrEmpty(quantity))
            {
                vehicleGroupProduct.Quantity = quantityParsed;
                return null;
            }

            if (!double.TryParse(quantity, out quantityParsed))
            {
                ShowMessage?.Invoke(Messages.InvalidQuantityMessage, null);
                return null;
            }

            // The quantity goes through SetQuantity, not into vehicleGroupProduct directly. The
            // input string is returned as typed for the view to show.
            SetQuantity(double.Parse(quantity), deliveryProduct);
            
            return quantity;
        }

        public string ChangeProductQuantityAuthomatic(VehicleGroupingProductResponseModel vehicleGroupProduct, bool more)
        {
            DeliveryProductModel deliveryProduct = MinimumOrderObserver.GetDeliveryProductModel(vehicleGroupProduct.ProductCode);

            int multiple = int.Parse(deliveryProduct.Presentation.multiplo);
            // A multiple of zero is treated as one, so each step then moves by a single unit.
            multiple = multiple == 0 ? 1 : multiple;
            // Each press moves by one multiple. For example, with a quantity of 40 and a multiple
            // of 10, more gives 50 and less gives 30.
            double quantity = more ? vehicleGroupProduct.Quantity + multiple : vehicleGroupProduct.Quantity - multiple;
            
            SetQuantity(quantity, deliveryProduct);
            _changesState = MinOrderStateEnum.LOAD;

            return quantity.ToString();
        }

        public string GetCompleteMessage()
        {
            string missingTonMessage = string.Empty;

            VehicleGroupingResponseModel dateSelected = _listVehicleGrouping.FirstOrDefault(date => date.IsSelectedDate);
            
            // A date that already meets the minimum needs no completion message, so an empty
            // string is returned.
            if (dateSelected.State) return missingTonMessage;

            VehicleGroupingVehicleResponseModel lastVehicle;

            if(dateSelected.VehicleList.Count > 1)
            {
                lastVehicle = dateSelected.VehicleList.Last();
                // With more than one vehicle, the tons already loaded on the last vehicle are its
                // maximum minus its remaining amount. For example, a maximum of 30 and 12
                // remaining gives "18" plus the plural ton word.
                double wholeTons = lastVehicle.MaximumQuantity - lastVehicle.RemainingAmount;
                string remainingTonBeFilled = $"{wholeTons} {(wholeTons == 1 ? Messages.TonSingular : Messages.TonPlural)}";
                missingTonMessage = string.Format(Messages.CompleteOrderMessageAppend, remainingTonBeFilled);
            }
            else
            {
                // With one vehicle or none, only a period follows the simple message. A date with
                // an empty VehicleList leaves lastVehicle null, and the next line then throws.
                missingTonMessage = ".";
                lastVehicle = dateSelected.VehicleList.FirstOrDefault();
            }

            // The singular ton word is used only when the amount equals exactly 1.
            string remainingAmountMessage = $"{lastVehicle.RemainingAmount} {(lastVehicle.RemainingAmount == 1 ? Messages.TonSingular : Messages.TonPlural)}";

            // The simple message with the remaining amount always comes first. The text built
            // above is appended after it.
            missingTonMessage = string.Format(Messages.CompleteOrderMessageSimple, remainingAmountMessage) + missingTonMessage;

            return missingTonMessage;
        }

        public string GetMinSizeMessage()
        {
            try
            {
                VehicleGroupingResponseModel dateSelected = _listVehicleGrouping?.FirstOrDefault(date => date.IsSelectedDate);
                // Throws when no date is selected or the list is null. The catch rethrows that
                // exception to the caller.
                return dateSelected.State ? Messages.MinOrderValidMessage : Messages.MinOrderInvalidMessage;
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        public bool AllQuantitiesValid()
        {
            // An empty list also counts as valid.
            return _listVehicleGrouping.FirstOrDefault(date => !date.State) == null;
        }

        public async Task<bool> Confirm(MinOrderStateEnum state)
        {
            // WAIT means nothing was edited since the last check, so confirming does nothing.
            if (state == MinOrderStateEnum.WAIT)
            {
                return false;
            }

            // ValidateOrder also rounds every quantity to its multiple in place, so a successful
            // call has already changed the quantities.
            if (!ValidateOrder())
            {
                ShowMessage(Messages.InvalidQuantityMessage, null);
                return false;
            }

            // INVALID is the state set below once every date passes. Confirming in that state
            // hands the edited list to the observer and ends the flow with true.
            if (state == MinOrderStateEnum.INVALID)
            {
                MinimumOrderObserver.SaveEditedOrder(_listVehicleGrouping);
                return true;
            }

            PromiseOriginRequestDTO promiseRequest;
            GetPromiseOriginRequest(out promiseRequest);
            // The order is re-queried with the edited quantities. Each of these calls refreshes
            // the shared state that the next call reads.
            await GetPromiseOrigin(promiseRequest);

            VehicleGroupingRequestDTO vehicleRequest;
            GetVehicleGroupingRequest(out vehicleRequest);
            await GetVehicleGrouping(vehicleRequest);

            // INVALID when every date now has State true, otherwise WAIT. Either way the view is
            // refreshed and false keeps the modal open.
            MinOrderStateEnum stateChange = _listVehicleGrouping.FirstOrDefault(date => !date.State) == null ? MinOrderStateEnum.INVALID : MinOrderStateEnum.WAIT;
            _changesState = stateChange;
            ChangeConfirmButtonState?.Invoke(stateChange);
            DateReloadView?.Invoke();

            return false;
        }

        private void GetPromiseOriginRequest(out PromiseOriginRequestDTO promiseRequest)
        {
            MinimumOrderObserver.GetRequestPromiseOrigin(out promiseRequest);

            promiseRequest.Details = new List<PromiseOriginDetailDTO>();
            // Position numbers step by ten across all dates and products, for example "10", "20"
            // and "30".
            int counter = 10;

            foreach (VehicleGroupingResponseModel vehicleGroup in _listVehicleGrouping)
            {
                foreach (VehicleGroupingProductResponseModel product in vehicleGroup.ProductList)
                {
                    promiseRequest.Details.Add(new PromiseOriginDetailDTO
                    {
                        TotalQuantity = (int)product.Quantity,
                        MaterialCode = product.ProductCode,
                        PositionNumber = counter.ToString(),
                        UnitMeasure = product.ProductType == ProductTypeEnum.SACOS.Name ? CementoConstants.MeasureUnitBags : CementoConstants.MeasureUnitTon
                    });
                    counter += 10;
                }
            }
        }

        private bool GetValidationRestrict(VehicleGroupingRequestDTO vehicleRequest)
        {
            if (!_minOrderIsActive) return false;

            // A delivery type of RETIRA is never checked.
            if (MinimumOrderObserver.GetOrderDeliveryType() == DeliveryTypeEnum.RETIRA.Code) return false;

            // With no quantities, or no capacities in the first quantity, there is nothing to
            // check against.
            if (PromiseOriginResponseModel.Header.Quantities.Count == 0 ||
                    PromiseOriginResponseModel.Header.Quantities.FirstOrDefault().CapacityTon.Count == 0)
            {
                return false;
            }

            // A check applies only when a restriction list has entries and at least one product of
            // the matching type is present: bags against BolRestriction, bulk against
            // BulkRestriction.
            if (vehicleRequest.BolRestriction.Count != 0 && vehicleRequest.ProductList.FirstOrDefault(product => product.ProductType == ProductTypeEnum.SACOS.Name) != null)
            {
                return true;
            }

            if (vehicleRequest.BulkRestriction.Count != 0 && vehicleRequest.ProductList.FirstOrDefault(product => product.ProductType == ProductTypeEnum.GRANEL.Name) != null)
            {
                return true;
            }

            return false;
        }

        private void GetQuantityMultiple(DeliveryProductModel deliveryProduct, double quantityParsed, VehicleGroupingProductResponseModel vehicleProduct)
        {
            int multiple = int.Parse(deliveryProduct.Presentation.multiplo);

            if(multiple == 0)
            {
                multiple = 1;
            }

            // Rounding works on the number of multiples. For example, with a multiple of 10, an
            // input of 34 gives 3.4.
            double quantityMultiple = quantityParsed / multiple;

            if (quantityMultiple < 1)
            {
                // Anything below one multiple is raised to exactly one multiple. For example, 3
                // with a multiple of 10 becomes 10.
                ShowProductQuantityFixed(multiple, multiple, deliveryProduct, vehicleProduct);
                return;
            }
                

            double quantityFloor = Math.Floor(quantityMultiple);
            double difference = quantityMultiple - quantityFloor;

            // An exact multiple is kept, and no message is shown.
            if (difference.Equals(0))
                return;

            // A fraction up to and including .5 rounds down. For example, 34 and 35 both become
            // 30.
            if (difference <= 0.5)
            {
                double quantityResult = quantityFloor * multiple;

                ShowProductQuantityFixed(quantityResult, multiple, deliveryProduct, vehicleProduct);
                return;
            }

            // Larger fractions round up. For example, 36 becomes 40.
            double quantityResultSum = (quantityFloor + 1) * multiple;

            ShowProductQuantityFixed(quantityResultSum, multiple, deliveryProduct, vehicleProduct);

            return;
        }

        private void ShowProductQuantityFixed(double quantity, int multiple, DeliveryProductModel Product, VehicleGroupingProductResponseModel vehicleProduct)
        {
            string units = Product.ProductType;
            string message = string.Format(Messages.RoundQuantityWithMultiplier, multiple, quantity, units.ToLower());
            // The rounded value overwrites the product's quantity before the user is told through
            // ShowMessage.
            vehicleProduct.Quantity = quantity;
            ShowMessage?.Invoke(message, null);
        }

        private void SetQuantity(double quantity, DeliveryProductModel product)
        {
            // Only the selected date is searched. It throws when no date is selected or no product
            // code matches the presentation code.
            _listVehicleGrouping.FirstOrDefault(date => date.IsSelectedDate)
                                .ProductList.FirstOrDefault(prod => prod.ProductCode == product.Presentation.codigo.ToString()).Quantity = quantity;
        }

        private bool ValidateOrder()
        {
            foreach (VehicleGroupingResponseModel vehicle in _listVehicleGrouping)
            {
                // Any zero quantity fails the whole order. Dates before this one have already been
                // rounded, and those changes stay.
                if (vehicle.ProductList.FirstOrDefault(pr => pr.Quantity == 0) != null)
                {
                    return false;
                }

                foreach (VehicleGroupingProductResponseModel vehicleProduct in vehicle.ProductList)
                {
                    DeliveryProductModel productDelivery = MinimumOrderObserver.GetDeliveryProductModel(vehicleProduct.ProductCode);
                    // The rounded quantity is written back into this row, on its own date.
                    GetQuantityMultiple(productDelivery, vehicleProduct.Quantity, vehicleProduct);
                }
            }

            return true;
        }

        private async Task GetMinSizeIsActive()
        {
            try
            {
                _minOrderIsActive = await MinimumOrderObserver.GetMinSizeActive();
            }
            catch (ContingencyException ex)
            {
                // A contingency exception passes through unchanged so GetInitialData can switch to
                // contingency mode. Every other error is reported and becomes a
                // WsControlledErrorException.
                throw ex;
            }
            catch (Exception ex)
            {
                ShowException?.Invoke(ex, null, _minOrderIsActive.ToString());
                throw new WsControlledErrorException();
            }
        }

        private async Task GetPromiseOrigin(PromiseOriginRequestDTO promise)
        {
            try
            {
                PromiseOriginResponseDTO promiseOrigin = await _wsOrderRepositoty.GetPromiseOrigin(promise);
                // Replaces the shared promise-origin model that later requests are built from.
                PromiseOriginResponseModel = _mapper.Map<PromiseOriginResponseModel>(promiseOrigin);
            }
            catch (ContingencyException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // The serialized request is sent with the error report.
                ShowException?.Invoke(ex, JsonConvert.SerializeObject(promise), _minOrderIsActive.ToString());
                throw new WsControlledErrorException();
            }
        }

        private async Task GetVehicleGrouping(VehicleGroupingRequestDTO vehicleRequest)
        {
            try
            {
                // The current selection is remembered before the list is replaced, so it can be
                // restored on the new list.
                VehicleGroupingResponseModel datePositionSelected = _listVehicleGrouping?.FirstOrDefault(date => date.IsSelectedDate);

                vehicleRequest.ProductList.ForEach((product) => 
                    {
                        // Order dates that parse are rewritten in place in year-month-day form.
                        // Dates that do not parse are left as they are.
                        if (DateTime.TryParse(product.OrderDate, out DateTime orderDate))
                        {
                            product.OrderDate = orderDate.ToString("yyyy-MM-dd");
                        }
                    }
                );

                List<VehicleGroupingResponseDTO> vehicleGrouping = await _wsOrderRepositoty.GetVehicleGrouping(vehicleRequest);

                _listVehicleGrouping = _mapper.Map<List<VehicleGroupingResponseModel>>(vehicleGrouping);

                if (datePositionSelected != null)
                {
                    // The match needs the same dispatch date and the same first product type,
                    // because one dispatch date can appear once for bags and once for bulk. If
                    // nothing matches, the first date is selected.
                    VehicleGroupingResponseModel selectedPosition = _listVehicleGrouping?.FirstOrDefault(date => date.DispatchDate == datePositionSelected.DispatchDate
                        && date.ProductList.First().ProductType == datePositionSelected.ProductList.First().ProductType) ?? _listVehicleGrouping?.FirstOrDefault();
                    
					// If the list was null before this call, no entry is selected here.
					if(selectedPosition != null)
                    {
                        selectedPosition.IsSelectedDate = true;
                    }
                }
            }
            catch (ContingencyException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Errors such as an empty ProductList in the First calls above also land here and
                // become a WsControlledErrorException.
                ShowException?.Invoke(ex, JsonConvert.SerializeObject(vehicleRequest), JsonConvert.SerializeObject(vehicleRequest));
                throw new WsControlledErrorException();
            }
        }

        private void GetVehicleGroupingRequest(out VehicleGroupingRequestDTO vehicleRequest)
        {
            vehicleRequest = new VehicleGroupingRequestDTO
            {
                isNewOrder = true,
                ProductList = new List<VehicleGroupingProductRequestDTO>(),
                BolRestriction = new List<double>(),
                BulkRestriction = new List<double>()
            };

            string unloadSelected = MinimumOrderObserver.GetOrderUnloadSelected();
            // Capacities come from the quantities whose unload matches the order's selected
            // unload.
            List<Domain.Response.MinimumOrder.PromiseOrigin.PromiseOriginQuantityResponseModel> quantities = PromiseOriginResponseModel.Header.Quantities.Where(qtity => unloadSelected == qtity.Unload).ToList();
            // If none match, the quantities with no unload are used instead.
            quantities = (quantities.Count() == 0) ? PromiseOriginResponseModel.Header.Quantities.Where(qty => qty.Unload == null).ToList() : quantities;

            foreach (Domain.Response.MinimumOrder.PromiseOrigin.PromiseOriginQuantityResponseModel quantity in quantities)
            {
                // Capacities with the bag measure unit go to BolRestriction. Every other unit goes
                // to BulkRestriction.
                if (CementoConstants.MeasureUnitBags == quantity.MeasureUnit)
                {
                    vehicleRequest.BolRestriction.AddRange(quantity.CapacityTon);
                }
                else
                {
                    vehicleRequest.BulkRestriction.AddRange(quantity.CapacityTon);
                }
            }

            // Every product of every date is sent, so a re-query covers the whole order and not
            // just the selected date.
            foreach (VehicleGroupingResponseModel deliveryPosition in _listVehicleGrouping)
            {
                foreach (VehicleGroupingProductResponseModel product in deliveryPosition.ProductList)
                {
                    // Convert.ToInt32 rounds a double half to even, while the cast in
                    // GetPromiseOriginRequest truncates. For example, 12.7 is sent here as 13 but
                    // there as 12.
                    vehicleRequest.ProductList.Add(new VehicleGroupingProductRequestDTO
                    {
                        Description = product.Description,
                        Multiple = (int)Convert.ToInt16(product.Multiple),
                        OrderDate = product.OrderDate,
                        Weight = product.Weight,
                        GrossWeight = Convert.ToInt32(product.GrossWeight),
                        Presentation = product.Presentation,
                        ProductCode = product.ProductCode,
                        ProductName = product.ProductName,
                        ProductType = product.ProductType,
                        Quantity = Convert.ToInt32(product.Quantity)
                    });
                }
            }
        }
    }
}
