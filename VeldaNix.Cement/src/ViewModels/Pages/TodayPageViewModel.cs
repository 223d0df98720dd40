using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Cemento.Services;
using Domain.Request;
using VeldaNix.Cement.ViewModels.DomainVM;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VeldaNix.Cement.ViewModels.Pages
{
    /// <summary>
    /// Lists the orders of the stored NIT whose delivery falls on today; a tap opens the detail.
    /// </summary>
    public class TodayPageViewModel : ViewModelBase
    {
        private readonly IMapper _mapper;
        private readonly IOrderService _orderService;
        private readonly IUserPreferencesDependency _userPreferences;

        private List<BasicInfoConsultViewModel> _filteredOrders;
        private bool _ordersFound;

        public List<BasicInfoConsultViewModel> FilteredOrders
        {
            get => _filteredOrders;
            set => SetProperty(ref _filteredOrders, value);
        }

        public bool OrdersFound
        {
            get => _ordersFound;
            set => SetProperty(ref _ordersFound, value);
        }

        public TodayPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency, IOrderService orderService, IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
            _orderService = orderService;
            _userPreferences = userPreferences;
        }

        public override async void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
            await GetOrders();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.TryGetValue("ReloadOrderList", out bool hasToReload) && hasToReload)
            {
                await GetOrders();
            }
        }

        private async Task GetOrders()
        {
            try
            {
                // Yields first so navigation finishes before the loading overlay opens.
                await Task.Yield();
                using (LoadingComponent.Show())
                {
                    var today = DateTime.Now.ToString("yyyy-MM-dd");
                    var request = new GetInfoOrderRequestModel
                    {
                        Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                        OrderNumber = string.Empty,
                        Address = string.Empty,
                        StartDeliveryDate = today,
                        FinalDeliveryDate = today
                    };
                    var orders = await _orderService.GetInfoOrders(request);

                    var list = _mapper.Map<List<BasicInfoConsultViewModel>>(orders);
                    list.ForEach(order => order.GoDetailOrder = GoToDetailOrder);
                    FilteredOrders = list;
                }
                OrdersFound = FilteredOrders.Any();
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, this);
            }
        }

        private async void GoToDetailOrder(BasicInfoConsultViewModel model)
        {
            await NavigationService.NavigateAsync("OrderDetailPage", new NavigationParameters { { "OrderSelected", model.OrderNumber } });
        }
    }
}
