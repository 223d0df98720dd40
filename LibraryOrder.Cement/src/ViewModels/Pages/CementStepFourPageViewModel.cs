/*
 * Backs step four of a cement order, where each product in the current order gets its delivery
 * date. Initialize installs a minimum-order observer and keeps the dates passed in. Each arrival
 * loads minimum-order data, rebuilds the product list from the order service's current order
 * merged with those dates, and reacts to the SelectedDate, MinOrderService or RestoreStep
 * parameters. Picking a date opens a popup, and the date that comes back is written both to the
 * kept dates and to the order. Continuing checks the minimum order first, which may detour through
 * a popup, then loads prices and goes to step five.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Domain.Cemento;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Request.MinimumOrder;
using Domain.Response;
using Domain.Services;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Classes.Helpers;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LibraryShared.Classes.Dependencies;
using LibraryShared.ViewModels;

namespace LibraryOrder.Cement.ViewModels.Pages
{
    public class CementStepFourPageViewModel : ViewModelBase
    {
        private readonly IOrderService _orderService;
        private readonly IMapper _mapper;
        private readonly IFirebaseDependency _firebase;
        private ProductViewModel _productSelected;
        private List<ProductWithDateResponseModel> _listOfDates;
        private ObservableCollection<ProductViewModel> _productsList;
        /// <summary>
        /// Compared with the RestoreStep parameter, and used as the lowest value the order's Step
        /// is raised to on continue.
        /// </summary>
        private readonly int CURRENT_STEP = 4;
        private readonly IMinimumOrderService _minimumOrderService;

        public DelegateCommand NextStepButtonCommand => new DelegateCommand(NextStepButtonEvent);

        /// <summary>
        /// An assignment of the same instance raises no change notification.
        /// </summary>
        public ObservableCollection<ProductViewModel> ProductsList { get => _productsList; set { if (Equals(ProductsList, value)) return; _productsList = value; OnPropertyChanged(); } }
        public CementStepFourPageViewModel(
            INavigationService navigationService,
            IFirebaseDependency firebase,
            IMapperDependency mapper,
            IMinimumOrderService minimumOrderService,
            IOrderService orderService) :
                base(navigationService)
        {
            _firebase = firebase;
            _minimumOrderService = minimumOrderService;
            _orderService = orderService;
            _mapper = mapper.GetMapper();
            // The service reports through these; this page owns it and hands them its dialogs and navigation.
            if (_minimumOrderService is MinimumOrderService service)
            {
                service.ShowMessage = async (message, then) => { await DialogsComponent.Alert(message); then?.Invoke(); };
                service.ShowException = (ex, origin, description) => ExceptionHelper.Handle(ex, this);
                service.GoPreviousStep += async () => await NavigationService.GoBackAsync();
            }
        }

        /// <summary>
        /// LoadProducts and ChangeDateToProduct look dates up in _listOfDates, so it must arrive
        /// here under "ListOfDates".
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            // A fresh transformer replaces the service's observer on each Initialize, before the
            // base runs.
            var DataTransformer = new NewOrderToMinOrderDataTransformer(_orderService);
            _minimumOrderService.MinimumOrderObserver = DataTransformer;
            base.Initialize(parameters);

            if (parameters.ContainsKey("ListOfDates"))
            {
                _listOfDates = parameters.GetValue<List<ProductWithDateResponseModel>>("ListOfDates");
            }

            _firebase.SendEvent("Pedidos Cemento", "Selección fecha Pedido Cemento");
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("RestoreStep"))
            {
                var step = parameters.GetValue<int>("RestoreStep");

                // Only a saved step past four jumps ahead to step five with the same parameters.
                // The method does not return after that navigation, so the loading below still
                // runs.
                if(step > CURRENT_STEP)
                {
                    await NavigationService.NavigateAsync("CementStepFivePage", parameters);
                }
            }

            base.OnNavigatedTo(parameters);

            using (LoadingComponent.Show())
            {
                await _minimumOrderService.GetInitialData();

                // Removing before adding keeps exactly one ReloadView handler, however many times
                // the page is navigated to.
                _orderService.ReloadProducts -= ReloadView;
                _orderService.ReloadProducts += ReloadView;

                LoadProducts();
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.StepLog, "CementStepFourPage",
                new System.Collections.Generic.Dictionary<string, string>
                {
                    { "PromiseOrigin", JsonConvert.SerializeObject(_minimumOrderService?.PromiseOriginResponseModel) },
                    { "ProductList", JsonConvert.SerializeObject(ProductsList, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }) },
                });
            }

            if (parameters.ContainsKey("SelectedDate"))
            {
                // _productSelected was set by ChangeProductDate before the date popup opened. The
                // log pairs the old date still held in _listOfDates with the new one.
                _productSelected.DeliveryDate = parameters.GetValue<DateTime>("SelectedDate");
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.SaveLog, string.Format(AppCenterLogMessage.ChangeDateEvent, _listOfDates.First(x => int.Parse(x.IdInView) == _productSelected.Id).DeliveryDate, _productSelected.DeliveryDate));

                ChangeDateToProduct();
            }

            // CONFIRMAR in the minimum-order popup hands its service back: the adjusted order goes on as CONTINUAR does.
            if (parameters.ContainsKey("MinOrderService"))
            {
                NextStepButtonEvent();
            }
        }

        private void ChangeDateToProduct()
        {
            // The date is kept in two forms: as a string in _listOfDates and as ticks on the
            // order's product, where a cleared date becomes 0. LoadProducts then rebuilds the list
            // from both.
            _listOfDates.Where(x => int.Parse(x.IdInView) == _productSelected.Id).FirstOrDefault().DeliveryDate = _productSelected.DeliveryDate.ToString();
            _orderService.GetCurrentOrder().Products.Where(x => x.Id == _productSelected.Id).FirstOrDefault().DeliveryDate.DeliveryDate = _productSelected.DeliveryDate.HasValue ? _productSelected.DeliveryDate.GetValueOrDefault().Ticks : 0;
            LoadProducts();
        }

        private void LoadProducts()
        {
            // The whole list is rebuilt in Position order, so every call replaces all view models
            // and their handlers.
            var products = _orderService.GetCurrentOrder().Products.OrderBy(x => x.Position).ToList();
            ProductsList = new ObservableCollection<ProductViewModel>();

            foreach (var product in products)
            {
                // Combo parts come from the product's first presentation. Each part's quantity is
                // the product quantity times its CompNumber, e.g. 3 × 2 = 6.
                List<ComboViewModel> combos = product.IsCombo
                    ? _mapper.Map<List<ComboViewModel>>(product.Product.presentaciones.First().Combo)
                    : new List<ComboViewModel>();

                ProductViewModel productViewModel = _mapper.Map<ProductViewModel>(product);
                combos.ForEach(combo => combo.Quantity = product.Quantity * combo.CompNumber);
                productViewModel.Combo = new ObservableCollection<ComboViewModel>(combos);

                // IdInView is stored as a string and parsed to match the product Id. Products
                // without an entry keep the date the mapper gave them.
                var dateEntry = _listOfDates.FirstOrDefault(x => int.Parse(x.IdInView) == product.Id);
                if (dateEntry != null)
                    productViewModel.DeliveryDate = DateTime.Parse(dateEntry.DeliveryDate);
                // The handler is attached to the freshly mapped instance, so date changes on
                // earlier instances no longer reach this page.
                productViewModel.ChangeDeliveryDate += ChangeProductDate;

                ProductsList.Add(productViewModel);
            }
        }

        private async void NextStepButtonEvent()
        {
            // The guard stops a second tap from running while a call is in flight. The finally
            // block clears it on every exit, including the early return below.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                using (LoadingComponent.Show())
                {
                    bool needMinOrder = await _minimumOrderService.ValidateMinimumOrder();

                    var parameters = new NavigationParameters();

                    // The popup receives this same service. Its confirm brings the MinOrderService
                    // parameter back to OnNavigatedTo, which calls this method again.
                    if (needMinOrder)
                    {
                        parameters.Add("MinOrderService", _minimumOrderService);
                        await NavigationService.NavigateAsync("MinOrderPopupPage", parameters);
                        return;
                    }

                    // Step is only ever raised here, never lowered, so coming back from a later
                    // step keeps the order's progress.
                    if (_orderService.GetCurrentOrder().Step < CURRENT_STEP)
                    {
                        _orderService.GetCurrentOrder().Step = CURRENT_STEP;
                    }

                    await Task.Yield();
                    // The prices are handed to step five as "ProductPrices".
                    var productPrices = await _orderService.GetProductPrices();
                    parameters.Add("ProductPrices", productPrices);
                    NavigationService.NavigateAsync("CementStepFivePage", parameters);
                    AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.ClickLog, string.Format(AppCenterLogMessage.SelectedContinue, AppCenterLogMessage.ConfirmDateSelected));
                }
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void ReloadView()
        {
            LoadProducts();
        }

        private async Task ChangeProductDate(ProductViewModel productViewModel)
        {
            using (LoadingComponent.Show())
            {
                _productSelected = productViewModel;

                var parameters = new NavigationParameters();
                // Offered dates come from GetDays, with today as the earliest pick.
                var dates = await GetDays();
                parameters.Add("Dates", dates);
                parameters.Add("MinDate", DateTime.Now);

                var result = await NavigationService.NavigateAsync("SelectDatePopupPage", parameters, useModalNavigation: true);
            }
        }

        /// <summary>
        /// Builds the list of selectable delivery days from the holiday list returned by the order
        /// service.
        /// </summary>
        private async Task<List<DateTime>> GetDays()
        {
            string holidaysListJson = await _orderService.GetHoliday();
            List<HolidaysModel> holidaysListModel = JsonConvert.DeserializeObject<List<HolidaysModel>>(holidaysListJson);
            DateTime dateNow = default;
            // Counting starts from the current time shifted five hours back from UTC, and each
            // entry keeps that time of day.
            dateNow = DateTime.UtcNow.AddHours(-5);
            var result = new List<DateTime>();

            // Covers 180 consecutive days starting today. Sundays and holidays are dropped, so the
            // list holds fewer than 180 entries. For example, starting on a Saturday, the list
            // goes Saturday then Monday.
            for (int i = 0; i < 180; i++)
            {
                if (dateNow.DayOfWeek != DayOfWeek.Sunday)
                {
                    // Only the date parts are compared, so a holiday's time of day has no effect
                    // on the match.
                    bool isHoliday = holidaysListModel.Where(x => x.Holiday.Date == dateNow.Date).Count() > 0;
                    if (!isHoliday)
                        result.Add(dateNow);
                }

                dateNow = dateNow.AddDays(1);
            }

            return result;
        }
    }
}
