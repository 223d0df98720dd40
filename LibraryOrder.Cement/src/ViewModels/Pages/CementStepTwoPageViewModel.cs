/*
 * Drives the second step of a cement order, where the user builds the product list for the current
 * order's account. Initialize takes the shared OrderCoordinator from the order service, and every
 * handler reads or changes it. OnNavigatedTo picks the product category, loads that category's
 * catalogue and rebuilds the visible rows from the coordinator's stored products. Switching the
 * category tab asks before clearing the order. Adding and editing open a modal popup, and deleting
 * renumbers the remaining products. Continuing raises the order's step and moves on to step three.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Enum;
using Common.Shared.Classes.Helpers;
using Common.Shared.Classes.Resources;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Services;
using Domain.Models.Builder;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.Classes.Dependencies;
using LibraryShared.ViewModels;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryOrder.Cement.ViewModels.Pages
{
    public class CementStepTwoPageViewModel : ViewModelBase
    {
        private readonly IFirebaseDependency _firebase;
        private readonly IOrderService _orderService;
        private readonly IAccountService _accountService;
        private readonly IMapper _mapper;
        private readonly IProductService _productService;
        /// <summary>
        /// Shared with the order service and the popups, which receive it as the "Coordinator"
        /// parameter, so changes made here are visible to them.
        /// </summary>
        private OrderCoordinator _orderCoordinator;
        /// <summary>
        /// Catalogue for the current client and category; it is passed to the add and edit popups
        /// as "Products".
        /// </summary>
        private ProductListModel _products;
        private bool _showProductTypeTab;
        private bool _showNoProductsMessage;
        private bool _nextPageEnabled;
        private CategoryProductEnum _typeProductSelected;
        private ObservableCollection<ProductViewModel> _orderProducts;

        /// <summary>
        /// Compared with a restored step to skip ahead, and written to the order's Step when
        /// continuing.
        /// </summary>
        private readonly int CURRENT_STEP = 2;

        public ICommand AddProductCommand => new DelegateCommand(AddProductEvent);
        public ICommand NextStepButtonCommand => new DelegateCommand(NextStepEvent);

        /// <summary>
        /// Set just before the handler reverts TypeProductSelected itself, so the nested change
        /// notification skips the confirmation dialog instead of asking again.
        /// </summary>
        private bool _productTypeTabChanged = false;
        /// <summary>
        /// Stops a second tap from opening another popup while the first modal navigation is still
        /// awaited.
        /// </summary>
        private bool _isBussy;

        public bool ShowProductTypeTab
        {
            get => _showProductTypeTab;
            set
            {
                if (_showProductTypeTab == value)
                    return;

                _showProductTypeTab = value;
                OnPropertyChanged(nameof(ShowProductTypeTab));
            }
        }
        public bool ShowNoProductsMessage
        {
            get => _showNoProductsMessage;
            set
            {
                if (_showNoProductsMessage == value)
                    return;

                _showNoProductsMessage = value;
                OnPropertyChanged(nameof(ShowNoProductsMessage));
            }
        }
        public bool NextPageEnabled
        {
            get => _nextPageEnabled;
            set
            {
                if (_nextPageEnabled == value)
                    return;

                _nextPageEnabled = value;
                OnPropertyChanged(nameof(NextPageEnabled));
            }
        }
        public CategoryProductEnum TypeProductSelected
        {
            get => _typeProductSelected;
            set
            {
                if (_typeProductSelected == value)
                    return;

                _typeProductSelected = value;
                OnPropertyChanged(nameof(TypeProductSelected));
            }
        }
        public ObservableCollection<ProductViewModel> OrderProducts
        {
            get => _orderProducts;
            set
            {
                if (Equals(OrderProducts, value))
                    return;

                _orderProducts = value;
                OnPropertyChanged(nameof(OrderProducts));
            }
        }
        public Domain.Cemento.Models.AccountModel AccountSelected { get; set; }

        public CementStepTwoPageViewModel(
            INavigationService navigationService,
            IProductService productService,
            IFirebaseDependency firebase,
            IMapperDependency mapper,
            IAccountService accountService,
            IOrderService orderService) : base(navigationService)
        {
            _firebase = firebase;
            _orderService = orderService;
            _productService = productService;
            _accountService = accountService;
            _mapper = mapper.GetMapper();
        }

        /// <summary>
        /// Runs before OnNavigatedTo, so the coordinator is set by the time data is loaded there.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            _orderCoordinator = _orderService.GetCurrentOrder();
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Page, string.Format(AppCenterLogMessage.ProjectContinueEvent, _orderCoordinator.Account.Name, _orderCoordinator.Account.AddresOne, _orderCoordinator.Account.Municipality));
            _firebase.SendEvent("Pedidos Cemento", "Selección Productos Cemento");
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A restored step above 2 means the order already passed this page, so step three is
            // opened as well. The method still goes on to load this page's data after that
            // navigation.
            if (parameters.ContainsKey("RestoreStep"))
            {
                var step = parameters.GetValue<int>("RestoreStep");
                if (step > CURRENT_STEP)
                {
                    await NavigationService.NavigateAsync("CementStepThreePage", parameters);
                }
            }

            _orderService.UpdateOrderProductsInView();

            // AccountSelected must be set before LoadData and ReloadProducts, because both read
            // AccountSelected.Client.
            if (_orderCoordinator.Account != null)
            {
                AccountSelected = _orderCoordinator.Account;
            }

            base.OnNavigatedTo(parameters);


            // LoadData runs first because it settles _orderCoordinator.CategoryProduct, which
            // ReloadProducts uses to query the catalogue.
            LoadData();
            ReloadProducts();
        }

        /// <summary>
        /// Intercepts changes to TypeProductSelected. base.OnPropertyChanged runs only after the
        /// confirmation dialog is awaited, so the binding hears of the change once the user has
        /// answered.
        /// </summary>
        protected override async void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case nameof(TypeProductSelected):

                    // With no rows there is nothing to lose, so the new category is applied
                    // without asking.
                    if (OrderProducts != null && OrderProducts.Count > 0)
                    {
                        if (_productTypeTabChanged)
                        {
                            _productTypeTabChanged = false;
                            break;
                        }

                        // Example: two rows and the tab moves to Adds. "Si" clears the order. "No"
                        // sets the property back to Welronexe; that nested call sees the flag,
                        // clears it and stops, and this call then stores Welronexe below.
                        var change = await ValidateChangeCategory();
                        if (change)
                        {
                            RestoreOrderProductsList();
                        }
                        else
                        {
                            _productTypeTabChanged = true;
                            // Reverting means picking the other category, since the tab only
                            // switches between Welronexe and Adds.
                            if (TypeProductSelected == CategoryProductEnum.Welronexe)
                            {
                                TypeProductSelected = CategoryProductEnum.Adds;
                            }
                            else
                            {
                                TypeProductSelected = CategoryProductEnum.Welronexe;
                            }
                        }
                    }


                    // Reached after a confirmed change, a revert or an empty list. The coordinator
                    // always ends up holding the category the tab now shows.
                    _orderCoordinator.CategoryProduct = TypeProductSelected;
                    if (TypeProductSelected == CategoryProductEnum.Welronexe)
                    {
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.CemenetoCalMorteroEvent);
                        _firebase.SendEvent("ClickButton", "Cemeneto, cal y mortero");
                    }
                    else
                    {
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.AddsEvent);
                        _firebase.SendEvent("ClickButton", "Agregados");
                    }

                    ReloadProducts();

                    break;
            }


            base.OnPropertyChanged(args);
        }


        /// <summary>
        /// Empties the order in three places, the screen, the coordinator and the service's view of
        /// it, and disables continuing until a product is added.
        /// </summary>
        private void RestoreOrderProductsList()
        {
            ShowNoProductsMessage = true;
            NextPageEnabled = false;
            OrderProducts = new ObservableCollection<ProductViewModel>();
            _orderCoordinator.Products = null;
            _orderService.UpdateOrderProductsInView();
        }

        /// <summary>
        /// Returns false on an empty list, but the only caller already checks for rows, so in
        /// practice the answer comes from the dialog.
        /// </summary>
        private async Task<bool> ValidateChangeCategory()
        {
            if (OrderProducts != null && OrderProducts.Count > 0)
            {
                return await DialogsComponent.Confirm("Al cambiar de categoría se eliminarán todos los productos de la orden ¿Desea continuar?", "Si", "No");
            }
            return false;
        }

        /// <summary>
        /// The tab appears only for a massive account whose client has exactly two categories. In
        /// that case a NotSelected category becomes Welronexe before it is copied to the tab.
        /// Setting TypeProductSelected here can fire the change handler, which also reloads
        /// products.
        /// </summary>
        private void LoadData()
        {
            ShowNoProductsMessage = true;

            var isMassive = _accountService.IsMassive();
            var lstClientCategories = _productService.GetCategories(AccountSelected.Client);

            if (isMassive && lstClientCategories.Count == 2)
            {
                ShowProductTypeTab = true;

                if (_orderCoordinator.CategoryProduct == CategoryProductEnum.NotSelected)
                {
                    _orderCoordinator.CategoryProduct = CategoryProductEnum.Welronexe;
                }

                TypeProductSelected = _orderCoordinator.CategoryProduct;
            }
            else
            {
                ShowProductTypeTab = false;
                // Welronexe is the default when the client has zero or more than two categories; a
                // single category overrides it.
                _orderCoordinator.CategoryProduct = CategoryProductEnum.Welronexe;
                // Example: a client with only Adds gets Adds; a client with three categories keeps
                // Welronexe.
                if (lstClientCategories.Count == 1)
                {
                    _orderCoordinator.CategoryProduct = lstClientCategories.First();
                }
            }
        }

        private async void AddProductEvent()
        {
            if (_isBussy)
                return;

            _isBussy = true;

            // ProductsCounter is one past the current row count, so with two rows the new product
            // is numbered 3.
            NavigationParameters parameters = new NavigationParameters
            {
                { "Products", _products },
                { "Coordinator", _orderCoordinator },
                { "ProductsCounter", OrderProducts.Count() + 1 }
            };
            // Awaiting the modal navigation keeps _isBussy set until the navigation call
            // completes.
            await NavigationService.NavigateAsync("CreateEditProductPopupPage", parameters, useModalNavigation: true);

            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.AddProductEvent);

            _isBussy = false;
        }

        private async void NextStepEvent()
        {
            if (NextPageEnabled)
            {
                // Syncs the service's copy of the order products before the step is raised and the
                // next page reads the order.
                _orderService.UpdateOrderProductsInView();

                // Only raises the step, so returning here from a later step does not move the
                // order back.
                if (_orderService.GetCurrentOrder().Step < CURRENT_STEP)
                {
                    _orderService.GetCurrentOrder().Step = CURRENT_STEP;
                }

                NavigationParameters parameters = new NavigationParameters();
                var result = await NavigationService.NavigateAsync("CementStepThreePage", parameters);
            }

            // This analytics event is sent whether or not continuing was enabled.
            var aditionalInformation = new Dictionary<string, string> { { "Products", JsonConvert.SerializeObject(_orderCoordinator.Products) } };
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Event, AppCenterLogMessage.ContinueButtonEvent, aditionalInformation);
        }

        /// <summary>
        /// When the catalogue comes back null, the visible rows are left as they were.
        /// </summary>
        private void ReloadProducts()
        {
            _products = _productService.GetProductsByCategory(AccountSelected.Client, _orderCoordinator.CategoryProduct);

            if (_products != null)
            {
                GetStorageData();
            }
        }

        /// <summary>
        /// Rebuilds the visible rows from the coordinator's products, sorted by Position.
        /// Continuing is enabled only when there is at least one stored product.
        /// </summary>
        private void GetStorageData()
        {
            OrderProducts = new ObservableCollection<ProductViewModel>();
            ShowNoProductsMessage = true;

            if (_orderCoordinator != null && _orderCoordinator.Products != null && _orderCoordinator.Products.Count > 0)
            {
                NextPageEnabled = true;
                var lstProducts = _orderCoordinator.Products.OrderBy(x => x.Position).ToList();

                foreach (var product in lstProducts)
                {
                    ShowNoProductsMessage = false;

                    var builder = _orderService.InitializeProductBuilder(product);
                    // Combo products are built with BuildCombo, and their components come from the
                    // first presentation of the built product.
                    var deliveryModel = product.IsCombo == false ? builder.Build() : builder.BuildCombo();

                    var lstCombo = product.IsCombo ? _mapper.Map<List<ComboViewModel>>(deliveryModel.Product.presentaciones.First().Combo) : new List<ComboViewModel>();
                    // Each component's quantity is the line quantity times its component count.
                    // For example, 3 combos with CompNumber 2 gives 6. For a non-combo the list is
                    // empty.
                    lstCombo.ForEach(combo => combo.Quantity = deliveryModel.Quantity * combo.CompNumber);

                    var productModel = _mapper.Map<ProductViewModel>(deliveryModel);
                    // The builder numbers the line by its Position; Edit and Delete find the row by its own Id.
                    productModel.Id = product.Id;

                    productModel.Combo = new ObservableCollection<ComboViewModel>(lstCombo);
                    // Rows are recreated on every reload, and each new row gets its own handler
                    // subscriptions.
                    productModel.Edit += EditProduct_Event;
                    productModel.Delete += DeleteProduct_Event;

                    OrderProducts.Add(productModel);
                }
            }
        }

        /// <summary>
        /// Looks up the stored product by the row's Id, confirms by its name, then removes it from
        /// the screen, the coordinator and the service. The analytics events after the if are sent
        /// even when the user answers "No".
        /// </summary>
        private async Task DeleteProduct_Event(ProductViewModel sender)
        {
            var deliveryProductModel = _orderCoordinator.Products.Where(x => x.Id == sender.Id).First();
            var delete = await DialogsComponent.Confirm(string.Format("¿Estás seguro que deseas eliminar el producto\n{0}?", deliveryProductModel.Product.nombre), "Si", "No");

            if (delete)
            {
                OrderProducts.Remove(sender);
                _orderCoordinator.RemoveProduct(deliveryProductModel);
                _orderService.DeleteOrderProduct(deliveryProductModel.Id);

                // Once the last product is gone, continuing is disabled. When the coordinator also
                // holds no products, the order's step goes back to 1 and the order is saved.
                if (OrderProducts.Count() == 0)
                {
                    ShowNoProductsMessage = true;
                    NextPageEnabled = false;
                    if (_orderCoordinator == null ||
                        _orderCoordinator.Products == null ||
                        _orderCoordinator.Products.Count == 0)
                    {
                        _orderCoordinator.Step = CURRENT_STEP - 1;
                        _orderService.UpdateOrder();
                    }
                }

                // Renumbers the coordinator and the screen together from 1 by index, setting both
                // Position and Id. For example, deleting the second of three leaves rows numbered
                // 1 and 2.
                for (int i = 0; i < OrderProducts.Count; i++)
                {
                    _orderCoordinator.Products[i].Position = i + 1;
                    _orderCoordinator.Products[i].Id = i + 1;
                    OrderProducts[i].Position = i + 1;
                    OrderProducts[i].Id = i + 1;
                }

                // Saves the renumbered products, then rebuilds the rows so they match the stored
                // order.
                _orderService.UpdateOrderProducts();
                ReloadProducts();
            }
            var aditionalInformation = new Dictionary<string, string> { { "ProductsList", JsonConvert.SerializeObject(deliveryProductModel) } };
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Error, string.Format(AppCenterLogMessage.DeleteProductEvent, deliveryProductModel.Product.nombre), aditionalInformation);
            _firebase.SendEvent("ClickButton", $"Quitar Producto: {JsonConvert.SerializeObject(deliveryProductModel)}");
        }

        /// <summary>
        /// Wraps the stored product with the row's Id in a ProductBuilder. It is passed as
        /// "ToEditProduct", which marks the shared popup as an edit rather than an add.
        /// </summary>
        private async Task EditProduct_Event(ProductViewModel sender)
        {
            var orderProduct = _orderCoordinator.Products.Where(x => x.Id == sender.Id).First();
            ProductBuilder editProductBuilder = new ProductBuilder(orderProduct);

            NavigationParameters parameters = new NavigationParameters
            {
                { "ToEditProduct", editProductBuilder },
                { "Products", _products },
                { "Coordinator", _orderCoordinator }
            };
            await NavigationService.NavigateAsync("CreateEditProductPopupPage", parameters, useModalNavigation: true);
        }
    }
}
