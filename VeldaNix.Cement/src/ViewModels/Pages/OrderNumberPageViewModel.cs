using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Cemento.Services;
using Domain.Request;
using VeldaNix.Cement.ViewModels.DomainVM;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace VeldaNix.Cement.ViewModels.Pages
{
    /// <summary>
    /// Looks an order up by its number among the orders of the stored NIT and lists it like the
    /// month page does; a tap opens its detail.
    /// </summary>
    public class OrderNumberPageViewModel : ViewModelBase
    {
        private readonly IMapper _mapper;
        private readonly IOrderService _orderService;
        private readonly IUserPreferencesDependency _userPreferences;

        private string _orderNumberSelected;
        private List<BasicInfoConsultViewModel> _filteredOrders;
        private bool _ordersFound;
        private bool _showList;

        public string OrderNumberSelected
        {
            get => _orderNumberSelected;
            set => SetProperty(ref _orderNumberSelected, value);
        }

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

        public bool ShowList
        {
            get => _showList;
            set => SetProperty(ref _showList, value);
        }

        public ICommand GetOrdersCommand => new DelegateCommand(async () => await GetOrdersCommandDelegate());

        public OrderNumberPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency, IOrderService orderService, IUserPreferencesDependency userPreferences) : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
            _orderService = orderService;
            _userPreferences = userPreferences;
        }

        /// <summary>
        /// A number handed in (after placing an order, or from the number popup) is looked up at
        /// once; coming back with ReloadOrderList repeats the last lookup.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue("OrderNumberSelected", out string orderNumber) && !string.IsNullOrWhiteSpace(orderNumber))
            {
                OrderNumberSelected = orderNumber;
                await GetOrdersCommandDelegate();
            }
            else if (parameters.TryGetValue("ReloadOrderList", out bool hasToReload) && hasToReload && ShowList)
            {
                await GetOrdersCommandDelegate();
            }
        }

        private async Task GetOrdersCommandDelegate()
        {
            if (string.IsNullOrWhiteSpace(OrderNumberSelected))
            {
                await DialogsComponent.Alert("Debes ingresar un número de pedido.");
                return;
            }

            try
            {
                using (LoadingComponent.Show())
                {
                    var request = new GetInfoOrderRequestModel
                    {
                        Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT),
                        OrderNumber = OrderNumberSelected.Trim(),
                        Address = string.Empty
                    };
                    var orders = await _orderService.GetInfoOrders(request);

                    FilteredOrders = _mapper.Map<List<BasicInfoConsultViewModel>>(orders);
                    FilteredOrders.ForEach(order => order.GoDetailOrder = GoToDetailOrder);
                }

                OrdersFound = FilteredOrders.Any();
                ShowList = OrdersFound;
                if (!OrdersFound)
                {
                    await DialogsComponent.Alert($"No se encontró el pedido número {OrderNumberSelected.Trim()}.");
                }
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
