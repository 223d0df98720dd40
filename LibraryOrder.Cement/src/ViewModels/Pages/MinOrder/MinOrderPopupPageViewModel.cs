/*
 * Drives a popup where the user reviews order quantities grouped by date against a minimum-order
 * rule held by a service object passed in through navigation. Initialize takes that service, loads
 * the dates, then the selected date's products and vehicles, and wraps each model list in mapped
 * view models. Product rows raise events that the handlers here forward to the service, which
 * returns the new quantity; any edit sets IsModified and clears CanConfirm. Validation asks the
 * service to check the order, reloads all three lists and sets IsOrderWrong and CanConfirm from
 * the resulting state, after which Confirm sends the final state and hands the service back to the
 * previous page.
 */
using AutoMapper;
using Common.Base;
using Common.Cemento.Resources;
using Common.Enum.Utils;
using Domain.Response.MinimumOrder;
using Domain.Services;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Internals;
using LibraryShared.ViewModels;
using LibraryShared.Classes.Helpers;

namespace LibraryOrder.Cement.ViewModels.Pages.MinOrder
{
    public class MinOrderPopupPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Set in Initialize from the navigation parameter; every other method reads it, so they
        /// depend on Initialize having found it.
        /// </summary>
        private IMinimumOrderService _minimumOrderService;
        private IMapper _mapper;

        /// <summary>
        /// Each model collection is paired with an observable collection of view models mapped from
        /// it; the Load methods replace both together.
        /// </summary>
        private ICollection<VehicleGroupingResponseModel> _dates;
        private ObservableCollection<VehicleGroupingResponseViewModel> _datesViewModel;
        private ICollection<VehicleGroupingProductResponseModel> _products;
        private ObservableCollection<VehicleGroupingProductResponseViewModel> _productsViewModel;
        private ICollection<VehicleGroupingVehicleResponseModel> _vehicles;
        private ObservableCollection<VehicleGroupingVehicleResponseViewModel> _vehiclesViewModel;

        public ICollection<VehicleGroupingResponseModel> Dates
        {
            get => _dates;
            set
            {
                // Equals compares these collections by reference, and each reload builds new
                // collections, so every reload raises PropertyChanged and the bound lists redraw.
                if (Equals(Dates, value)) return;

                _dates = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<VehicleGroupingResponseViewModel> DatesViewModel
        {
            get => _datesViewModel;
            set
            {
                if (Equals(DatesViewModel, value)) return;

                _datesViewModel = value;
                OnPropertyChanged();
            }
        }

        public ICollection<VehicleGroupingProductResponseModel> Products
        {
            get => _products;
            set
            {
                if (Equals(Products, value)) return;

                _products = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<VehicleGroupingProductResponseViewModel> ProductsViewModel
        {
            get => _productsViewModel;
            set
            {
                if (Equals(ProductsViewModel, value)) return;

                _productsViewModel = value;
                OnPropertyChanged();
            }
        }

        public ICollection<VehicleGroupingVehicleResponseModel> Vehicles
        {
            get => _vehicles;
            set
            {
                if (Equals(Vehicles, value)) return;

                _vehicles = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<VehicleGroupingVehicleResponseViewModel> VehiclesViewModel
        {
            get => _vehiclesViewModel;
            set
            {
                if (Equals(VehiclesViewModel, value)) return;

                _vehiclesViewModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts true, so the order is shown as not meeting the minimum until a validation reports
        /// the Confirmed state.
        /// </summary>
        private bool _isOrderWrong = true;

        public bool IsOrderWrong
        {
            get => _isOrderWrong;
            set
            {
                if (_isOrderWrong == value) return;

                _isOrderWrong = value;
                OnPropertyChanged();
            }
        }

        private bool _isModified = false;

        public bool IsModified
        {
            get => _isModified;
            set
            {
                if (_isModified == value) return;

                _isModified = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only a validation ending in the Confirmed state sets this true; any quantity edit sets
        /// it back to false, so the user must validate again after editing.
        /// </summary>
        private bool _canConfirm = false;

        public bool CanConfirm
        {
            get => _canConfirm;
            set
            {
                if (_canConfirm == value) return;

                _canConfirm = value;
                OnPropertyChanged();
            }
        }

        private string minOrderMessage;

        public string MinOrderMessage
        {
            get => minOrderMessage;
            set
            {
                if (string.Equals(minOrderMessage, value, StringComparison.Ordinal))
                    return;

                minOrderMessage = value;
                OnPropertyChanged();
            }
        }

        private string _minOrderCompleteMessage;

        public string MinOrderCompleteMessage
        {
            get => _minOrderCompleteMessage;
            set
            {
                if (string.Equals(_minOrderCompleteMessage, value, StringComparison.Ordinal))
                    return;

                _minOrderCompleteMessage = value;
                OnPropertyChanged();
            }
        }

        public MinOrderPopupPageViewModel(
            IMinimumOrderService minimumOrderService,
            Common.Base.Dependencies.Mapper.IMapperDependency mapper,
            INavigationService navigationService)
            : base(navigationService)
        {
            // The mapper converts between the service models and the row view models in both
            // directions.
            _mapper = mapper.GetMapper();
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            try
            {
                // The service instance arrives under this key, and ConfirmOrder passes the same
                // instance back under the same key.
                if (parameters.TryGetValue("MinOrderService", out IMinimumOrderService service))
                {
                    _minimumOrderService = service;
                    MinOrderMessage = _minimumOrderService.GetMinSizeMessage();
                    MinOrderCompleteMessage = _minimumOrderService.GetCompleteMessage();

                    Dates = new Collection<VehicleGroupingResponseModel>(_minimumOrderService.GetChargesByDate());
                    var dates = SetupDateViewModels(Dates);
                    DatesViewModel = new ObservableCollection<VehicleGroupingResponseViewModel>(dates);
                    // The first date is selected in the service before products and vehicles are
                    // read, because those calls return data for the service's selected date; an
                    // empty date list makes First throw, and the catch block navigates back.
                    _minimumOrderService.ChangeDateSelected(Dates.First());

                    Products = new Collection<VehicleGroupingProductResponseModel>(_minimumOrderService.GetProductOfDateSelected());
                    var products = SetupProductViewModels(Products);
                    ProductsViewModel = new ObservableCollection<VehicleGroupingProductResponseViewModel>(products);

                    Vehicles = new ObservableCollection<VehicleGroupingVehicleResponseModel>(_minimumOrderService.GetVehiclesOfDateSelected());
                    var vehiclesVm = SetupVehicleViewModels(Vehicles);
                    VehiclesViewModel = new ObservableCollection<VehicleGroupingVehicleResponseViewModel>(vehiclesVm);
                }
                // Reloads all three lists through the date handler, which also marks the first
                // date's view model as selected; without the service parameter DatesViewModel is
                // still null here, so this throws into the catch block.
                await Date_Change_Date(DatesViewModel.FirstOrDefault().DateGrouping);
            }
            catch (Exception ex)
            {
                // Failures are reported and the popup closes; base.Initialize still runs
                // afterwards in both cases.
                await ExceptionHelper.Handle(ex, this);
                await NavigationService.GoBackAsync();
            }
            base.Initialize(parameters);
        }

        /// <summary>
        /// A new command is built on every read of this property; the IsBusy check in the handler
        /// is what stops a second run while one is pending.
        /// </summary>
        public ICommand ChangeDateCommand => new DelegateCommand(async () => await ChangeDate());

        private async Task ChangeDate()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // Unlike ConfirmOrder, this goes back without parameters, so no service instance
                // is returned to the previous page.
                await NavigationService.GoBackAsync();
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand ConfirmCommand => new DelegateCommand(async () => await ConfirmOrder());

        private async Task ConfirmOrder()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                // Sends the final Confirmed state; the returned value is not read, and the service
                // is returned under the key it arrived with.
                var responser = await _minimumOrderService.Confirm(MinOrderStateEnum.Confirmed);
                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("MinOrderService", _minimumOrderService);
                await NavigationService.GoBackAsync(parameters);
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand ValidateCommand => new DelegateCommand(async () => await ValidateDate());

        private async Task ValidateDate()
        {
            if (IsBusy)
                return;
            // The loading indicator is disposed when the block ends, on success or exception;
            // IsBusy is tested before it, so a second tap shows no indicator.
            using (LoadingComponent.Show())
                try
                {
                    IsBusy = true;
                    // Validation goes through the same Confirm call with the Validate state; the
                    // outcome is read back from GetStateOfChangeButton, not from the response.
                    var responser = await _minimumOrderService.Confirm(MinOrderStateEnum.Validate);
                    // Both branches reload dates, products and vehicles and restore the selected
                    // date; they differ only in the values given to IsOrderWrong and CanConfirm.
                    if (_minimumOrderService.GetStateOfChangeButton() == MinOrderStateEnum.Confirmed)
                    {
                        IsOrderWrong = false;

                        LoadDateData();

                        LoadProductData();

                        LoadVehicleData();

                        // The reload created new date view models, so the selected one is found
                        // again from the IsSelectedDate flag on its model; if none is flagged,
                        // FirstOrDefault yields null and the property access throws into the catch
                        // block.
                        var selectedDate = DatesViewModel.Where(date => date.DateGrouping.IsSelectedDate).FirstOrDefault().DateGrouping;
                        await Date_Change_Date(selectedDate);
                        CanConfirm = true;
                        IsModified = false;
                    }
                    else
                    {
                        IsOrderWrong = true;
                        LoadDateData();

                        LoadProductData();

                        LoadVehicleData();

                        var selectedDate = DatesViewModel.Where(date => date.DateGrouping.IsSelectedDate).FirstOrDefault().DateGrouping;
                        await Date_Change_Date(selectedDate);
                        CanConfirm = false;
                        IsModified = false;
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHelper.Handle(ex, this);
                }
                finally
                {
                    IsBusy = false;
                }
        }

        /// <summary>
        /// Maps product models to row view models, wires their three events to the handlers below,
        /// and sets the icon and the unit text for each row.
        /// </summary>
        private List<VehicleGroupingProductResponseViewModel> SetupProductViewModels(IEnumerable<VehicleGroupingProductResponseModel> productsModel)
        {
            var viewModels = _mapper.Map<List<VehicleGroupingProductResponseViewModel>>(productsModel);

            viewModels.ForEach(
                product =>
                {
                    // Removing before adding keeps each handler attached once, even if the same
                    // view model object passes through here again.
                    product.AddValue -= Product_Add_value;
                    product.AddValue += Product_Add_value;

                    product.SubstractValue -= Product_Substract_value;
                    product.SubstractValue += Product_Substract_value;

                    product.ChangeValue -= Product_Change_Value;
                    product.ChangeValue += Product_Change_Value;

                    // Bulk products (ProductType equal to GRANEL_NAME) pick singular or plural by
                    // Weight, the others by Quantity: Weight 1 gives " Tonelada", Weight 1.5 gives
                    // " Toneladas".
                    if (product.ProductType?.Equals(CementoConstants.GRANEL_NAME) == true)
                    {
                        product.ProductIcon = "Cement.granel-product-icon";
                        if (product.Weight > 1)
                        {
                            product.MeasureType = " Toneladas";
                        }
                        else
                        {
                            product.MeasureType = " Tonelada";
                        }
                    }
                    else
                    {
                        product.ProductIcon = "Cement.MinOrder.icon-sack-cement";
                        if (product.Quantity > 1)
                        {
                            product.MeasureType = " Toneladas";
                        }
                        else
                        {
                            product.MeasureType = " Tonelada";
                        }
                    }
                }
            );

            return viewModels;
        }

        /// <summary>
        /// Maps date groupings to view models; Type is taken from the first product's Presentation,
        /// so every grouping must hold at least one product or the index throws.
        /// </summary>
        private List<VehicleGroupingResponseViewModel> SetupDateViewModels(IEnumerable<VehicleGroupingResponseModel> datesModel)
        {
            var viewModels = _mapper.Map<List<VehicleGroupingResponseViewModel>>(datesModel);

            viewModels.ForEach(
                product =>
                {
                    // Date rows raise ChangeDate with their grouping model, which Date_Change_Date
                    // expects as sender.
                    product.ChangeDate -= Date_Change_Date;
                    product.ChangeDate += Date_Change_Date;

                    product.Status = product.DateGrouping.State.ToString();
                    product.Type = product.DateGrouping.ProductList[0].Presentation;
                }
            );
            return viewModels;
        }

        private List<VehicleGroupingVehicleResponseViewModel> SetupVehicleViewModels(IEnumerable<VehicleGroupingVehicleResponseModel> vehiclesModel)
        {
            var viewModels = _mapper.Map<List<VehicleGroupingVehicleResponseViewModel>>(vehiclesModel);

            viewModels.ForEach(
                vehicle =>
                {
                    // IndexOf gives the 0-based position, so the third vehicle in the list shows
                    // "3".
                    vehicle.VehicleIndex = (viewModels.IndexOf(vehicle) + 1).ToString();
                }
            );
            return viewModels;
        }

        private Task Product_Change_Value(object sender, string newValue)
        {
            var productViewModel = (VehicleGroupingProductResponseViewModel)sender;
            // The row is mapped back to a model so the service receives its current quantity and
            // product data.
            var productModel = _mapper.Map<VehicleGroupingProductResponseModel>(productViewModel);

            // The service answers null for an empty entry (it set the row to 0) or a non-numeric one
            // (it showed the message and kept the row), so the row's own quantity stands then.
            var quantity = _minimumOrderService.ChangeProductQuantityCustom(productModel, newValue);
            // double.Parse reads the service's string using the current culture.
            productViewModel.Quantity = quantity == null ? productModel.Quantity : double.Parse(quantity);
            IsModified = true;
            CanConfirm = false;
            return Task.CompletedTask;
        }

        private Task Product_Add_value(object sender)
        {
            var productViewModel = (VehicleGroupingProductResponseViewModel)sender;
            var productModel = _mapper.Map<VehicleGroupingProductResponseModel>(productViewModel);

            // The service computes the stepped quantity (true adds, false subtracts) and returns
            // it as text, which is parsed back into the row; the Quantity setter then notifies the
            // view.
            productViewModel.Quantity = double.Parse(_minimumOrderService.ChangeProductQuantityAuthomatic(productModel, true));
            // Any edit marks the order modified and withdraws confirmation until the next
            // validation.
            IsModified = true;
            CanConfirm = false;
            return Task.CompletedTask;
        }

        private Task Product_Substract_value(object sender)
        {
            var productViewModel = (VehicleGroupingProductResponseViewModel)sender;
            var productModel = _mapper.Map<VehicleGroupingProductResponseModel>(productViewModel);

            productViewModel.Quantity = double.Parse(_minimumOrderService.ChangeProductQuantityAuthomatic(productModel, false));
            IsModified = true;
            CanConfirm = false;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs when a date row raises ChangeDate and directly from Initialize and ValidateDate;
        /// sender is always a date grouping model, not a view model.
        /// </summary>
        private Task Date_Change_Date(object sender)
        {
            _minimumOrderService.ChangeDateSelected((VehicleGroupingResponseModel)sender);
            // The service's selected date must change first because all three loads read from it;
            // the loads replace DatesViewModel, so selection flags are set on the new objects
            // afterwards.
            LoadDateData();

            LoadProductData();

            LoadVehicleData();
            DatesViewModel.ForEach(x => x.IsDateSelected = false);
            // The new entry is matched to sender with ==; if none matches, FirstOrDefault returns
            // null and setting IsDateSelected throws.
            DatesViewModel.Where(date => date.DateGrouping == (VehicleGroupingResponseModel)sender).FirstOrDefault().IsDateSelected = true;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Each Load method can run on its own and replaces both the model and the view model
        /// collection for its list.
        /// </summary>
        public void LoadDateData()
        {
            Dates = new Collection<VehicleGroupingResponseModel>(_minimumOrderService.GetChargesByDate());
            var dates = SetupDateViewModels(Dates);
            DatesViewModel = new ObservableCollection<VehicleGroupingResponseViewModel>(dates);
        }

        public void LoadProductData()
        {
            Products = new Collection<VehicleGroupingProductResponseModel>(_minimumOrderService.GetProductOfDateSelected());
            var products = SetupProductViewModels(Products);
            ProductsViewModel = new ObservableCollection<VehicleGroupingProductResponseViewModel>(products);

            // Both messages are read again on each product reload, after the selected date's
            // products have been fetched.
            MinOrderCompleteMessage = _minimumOrderService.GetCompleteMessage();
            MinOrderMessage = _minimumOrderService.GetMinSizeMessage();
        }

        public void LoadVehicleData()
        {
            Vehicles = new ObservableCollection<VehicleGroupingVehicleResponseModel>(_minimumOrderService.GetVehiclesOfDateSelected());
            var vehiclesVm = SetupVehicleViewModels(Vehicles);
            VehiclesViewModel = new ObservableCollection<VehicleGroupingVehicleResponseViewModel>(vehiclesVm);
        }
    }
}
