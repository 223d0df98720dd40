/*
 * Runs the popup form that adds one product line to an order, or edits an existing line, through
 * three dependent choices (cement type, product, presentation) plus a quantity. Each choice is
 * made in a separate selector popup. Its result comes back through OnNavigatedTo,
 * ValidatePopUpSelector routes it by key, and the value is written into the order service's
 * current product builder. Every step resets the steps after it and recomputes _isReadyToSave, and
 * OnPropertyChanged combines that flag with a non-blank amount to enable the add or edit button.
 * On save, the quantity is rounded to the presentation's multiple after the user confirms; rows
 * are then replaced or inserted, and the popup returns the next product position to the caller.
 */
namespace LibraryOrder.Cement.ViewModels.Popups.PlaceOrder
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Common.Cemento.Enum;
    using Common.Shared.Classes.Helpers;
    using Common.Shared.Classes.Resources;

    using Domain.Cemento.Coordinator;
    using Domain.Cemento.Models;
    using Domain.Cemento.Services;
    using Domain.Models.Builder;

    using LibraryShared.Classes.Dependencies;
    using LibraryShared.ViewModels;

    using Newtonsoft.Json;

    using Prism.Commands;
    using Prism.Navigation;

    using Xamarin.Forms;

    using AppCenterAnalyticsHelper = Common.Shared.Classes.Helpers.AppCenterAnalyticsHelper;

    public class CreateEditProductPopupPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Supplies the current product builder that every selection step writes into, and stores
        /// or deletes the order rows.
        /// </summary>
        private readonly IOrderService _orderService;

        private readonly IFirebaseDependency _firebase;

        private readonly IProductService _productService;
        
        /// <summary>
        /// Display text bound to the selectors: either a title-cased option such as "Granel" or the
        /// default "Seleccionar" label.
        /// </summary>
        private string presentationSelected;

        private string productTypeSelected;

        private string cementTypeSelected;

        private string amountEntered;

        private string productCounter;

        private bool enableSaveButton;

        private bool isEditing;

        private bool editEnabled;

        private bool showPresentationOption;

        private bool enableProductTypeOption;

        /// <summary>
        /// Catalog received on the first navigation. ProductsByType and
        /// PresentationsByProductAndType are called on it, so it must be set before any selector
        /// result or edit data is processed.
        /// </summary>
        private ProductListModel _products;

        /// <summary>
        /// Holds the order's in-memory product rows. Saving adds rows to it, and edits remove the
        /// rows at the edited position from it.
        /// </summary>
        private OrderCoordinator _orderCoordinator;

        /// <summary>
        /// Set while a save is in progress, so repeated taps during the dialog or navigation awaits
        /// do not insert the same line twice.
        /// </summary>
        private bool _isBussy;

        /// <summary>
        /// Upper-cased cement type used as the catalog query key and compared against
        /// ProductTypeEnum.GRANEL.Name; kept apart from the title-cased display value.
        /// </summary>
        private string _cementTypeSelected;

        /// <summary>
        /// Upper-cased, trimmed product name used to match the selector text against catalog
        /// products.
        /// </summary>
        private string _productTypeTypeSelected;

        private string _presentationTypeTypeSelected;

        /// <summary>
        /// Starts as an empty list so the presentation selector can open before any product has
        /// been chosen.
        /// </summary>
        private List<string> _presentationTypeList = new List<string>();

        private List<string> _productTypeList;

        private List<string> _cementTypeList;

        /// <summary>
        /// Position assigned to the next inserted row. It grows by one per row added and is handed
        /// back to the caller as ProductsCounter.
        /// </summary>
        private int _countProducts = 0;

        /// <summary>
        /// True once the selections allow saving: combo products qualify right after the product
        /// choice; others qualify after a presentation is chosen or implied.
        /// </summary>
        private bool _isReadyToSave = false;

        private ProductModel _mProductType;

        private PresentationModel _mPresentationType;

        /// <summary>
        /// Fetched from the order service at save time; holds the quantity and position that
        /// ValidAndAddProduct sets.
        /// </summary>
        private ProductBuilder _productBuilder;

        /// <summary>
        /// Builder of the line being edited; its position identifies which coordinator rows an edit
        /// replaces.
        /// </summary>
        private ProductBuilder _productBuilderToEdit;

        /// <summary>
        /// Maneja el evento de presentación del seleccior para seleccionar tipo de cemento.
        /// </summary>
        public ICommand CementTypeCommand => new DelegateCommand(this.SelectCementTypeEvent);

        /// <summary>
        /// Maneja el evento de presentación del seleccior para seleccionar tipo de producto.
        /// </summary>
        public ICommand ProductTypeCommand => new DelegateCommand(this.SelectProductTypeEvent);

        /// <summary>
        /// Maneja el evento de presentación del seleccior para seleccionar la presentación de un producto.
        /// </summary>
        public ICommand PresentationCommand => new DelegateCommand(this.SelectPresentationEvent);

        /// <summary>
        /// Maneja el evento cuando se ha seleccionado el  botón de agregar y el
        /// producto está listo para añadirse al pedido.
        /// </summary>
        public ICommand AddCommand => new DelegateCommand(this.SaveProductEvent);

        /// <summary>
        /// Maneja el evento cuando se ha seleccionado el botón editar para editar un producto
        /// previamente agregado.
        /// </summary>
        public ICommand EditCommand => new DelegateCommand(this.SaveEditProductEvent);

        /// <summary>
        /// Maneja el evendo de regresar.
        /// </summary>
        [SuppressMessage(
            "StyleCop.CSharp.ReadabilityRules",
            "SA1124:Do not use regions",
            Justification = "This region contain commands")]
        public ICommand GoBackCommnad => new DelegateCommand(this.GoBackEvent);

        #region PropertyChanged

        /// <summary>
        /// Obtiene o establece el nombre de la presentación a mostrar.
        /// </summary>
        public string PresentationSelected
        {
            get => this.presentationSelected;
            set
            {
                // Ordinal comparison skips the notification when the same text is assigned again.
                if (string.Equals(this.presentationSelected, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.presentationSelected = value;
                this.OnPropertyChanged(nameof(this.PresentationSelected));
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del producto seleccionado.
        /// </summary>
        public string ProductTypeSelected
        {
            get => this.productTypeSelected;
            set
            {
                if (string.Equals(this.productTypeSelected, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.productTypeSelected = value;
                this.OnPropertyChanged(nameof(this.ProductTypeSelected));
            }
        }

        /// <summary>
        /// Obtiene o establece el nombre del tipo de cemento seleccionado.
        /// </summary>
        public string CementTypeSelected
        {
            get => this.cementTypeSelected;
            set
            {
                if (string.Equals(this.cementTypeSelected, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.cementTypeSelected = value;
                // Also raises a change for ProductTypeCommand, so bindings re-read that command
                // getter, which builds a new DelegateCommand on each read.
                this.OnPropertyChanged(nameof(this.ProductTypeCommand));
                this.OnPropertyChanged(nameof(this.CementTypeSelected));
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de los productos a agregar.
        /// </summary>
        public string AmountEntered
        {
            get => this.amountEntered;
            set
            {
                // When the same amount is assigned again, no notification fires, so the button
                // re-evaluation in OnPropertyChanged does not run.
                if (string.Equals(this.amountEntered, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.amountEntered = value;
                this.OnPropertyChanged(nameof(this.AmountEntered));
            }
        }

        /// <summary>
        /// Obtiene o establece la cantidad de productos que hay en la lista de productos.
        /// </summary>
        public string ProductCounter
        {
            get => this.productCounter;
            set
            {
                if (string.Equals(this.productCounter, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.productCounter = value;
                this.OnPropertyChanged(nameof(this.ProductCounter));
            }
        }

        /// <summary>
        /// Obtiene o establece el estado del botón guardar.
        /// </summary>
        public bool EnableSaveButton
        {
            get => this.enableSaveButton;

            set
            {
                if (this.enableSaveButton == value)
                {
                    return;
                }

                this.enableSaveButton = value;
                this.OnPropertyChanged(nameof(this.EnableSaveButton));
            }
        }

        /// <summary>
        /// Obtiene o establece el estado del botón de editar.
        /// </summary>
        public bool IsEditing
        {
            get => this.isEditing;

            set
            {
                if (this.isEditing == value)
                {
                    return;
                }

                this.isEditing = value;
                this.OnPropertyChanged(nameof(this.IsEditing));
            }
        }

        /// <summary>
        /// Obtiene o establece el estado habilítado o no habilitado de editar.
        /// </summary>
        public bool EditEnabled
        {
            get => this.editEnabled;

            set
            {
                if (this.editEnabled == value)
                {
                    return;
                }

                this.editEnabled = value;
                this.OnPropertyChanged(nameof(this.EditEnabled));
            }
        }

        /// <summary>
        /// Obtiene o establece el estado de la opción de presentación.
        /// </summary>
        public bool ShowPresentationOption
        {
            get => this.showPresentationOption;

            set
            {
                if (this.showPresentationOption == value)
                {
                    return;
                }

                this.showPresentationOption = value;
                this.OnPropertyChanged(nameof(this.ShowPresentationOption));
            }
        }

        /// <summary>
        /// Obtiene o establece el estado de la opición de producto, se habilita o no
        /// dependiendo de si se selecciona un tipo de producto.
        /// </summary>
        public bool EnableProductTypeOption
        {
            get => this.enableProductTypeOption;

            set
            {
                if (this.enableProductTypeOption == value)
                {
                    return;
                }

                this.enableProductTypeOption = value;
                this.OnPropertyChanged(nameof(this.EnableProductTypeOption));
            }
        }

        #endregion

        public CreateEditProductPopupPageViewModel(INavigationService navigationService, IFirebaseDependency firebase, IOrderService orderService, IProductService productService) : base(navigationService)
        {
            this._firebase = firebase;
            this._productService = productService;
            this._orderService = orderService;
        }

        /// <summary>
        /// Runs both when the popup first opens and each time the selector popup navigates back.
        /// Each parameter key is handled on its own, so only the keys present change state.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Coordinator"))
            {
                this._orderCoordinator = parameters.GetValue<OrderCoordinator>("Coordinator");
            }

            // The caller's row count becomes the position of the new line, shown for example as
            // "Producto NO. 3".
            if (parameters.ContainsKey("ProductsCounter"))
            {
                this._countProducts = parameters.GetValue<int>("ProductsCounter");
                this.ProductCounter = $"Producto NO. {this._countProducts}";
            }

            // Only the initial navigation carries the catalog, so this block resets the whole form
            // to its empty state.
            if (parameters.ContainsKey("Products"))
            {
                this._products = parameters.GetValue<ProductListModel>("Products");

                this._cementTypeList = new List<string>();

                // Title-cases each type name, e.g. "GRANEL" becomes "Granel". Indexing the first
                // character requires every name to be non-empty.
                this._cementTypeList.AddRange(this._products.ProductTypes.Select(x => char.ToUpperInvariant(x.ToLower()[0]) + x.ToLower().Substring(1)));
                this.CementTypeSelected = this.GetDefaultSelectLabel();
                this.ProductTypeSelected = this.GetDefaultSelectLabel();
                this.PresentationSelected = this.GetDefaultSelectLabel();
                this.EnableSaveButton = false;
                this.ShowPresentationOption = false;
                this.EnableProductTypeOption = false;
                this.IsEditing = false;
            }

            // Handles a selection returned by the selector popup, if this navigation carries one.
            this.ValidatePopUpSelector(parameters);
            
            if (parameters.ContainsKey("ToEditProduct"))
            {
                var productToEdit = parameters.GetValue<ProductBuilder>("ToEditProduct");
                this.IsEditing = true;
                this.LoadStoreData(productToEdit);
                // Set directly because, when LoadStoreData assigned AmountEntered, _isReadyToSave
                // could still be false for ordinary products, so OnPropertyChanged left
                // EditEnabled off.
                this.EditEnabled = true;
                // Forced true so later amount changes in edit mode re-enable the edit button.
                this._isReadyToSave = true;
                // Logs that editing started, identified by the edited product's Id and name.
                var mEventBuilder = new Dictionary<string, string>
                {
                    { "ProductId", productToEdit.GetProduct().Id.ToString() },
                    { "ProductName", productToEdit.GetProduct().nombre }
                };
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Click, AppCenterLogMessage.EditProductEvent, mEventBuilder);
                this._firebase.SendEvent("ClickButton", string.Format(AppCenterLogMessage.EditProductTrackEvent, productToEdit.GetProduct().Id.ToString(), productToEdit.GetProduct().nombre));
            }

            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Reads "Key" and "ItemSelected" as sent back by the selector. "CementType" and
        /// "ProductType" are matched explicitly; any other key, including "PresentationType", is
        /// treated as a presentation.
        /// </summary>
        private void ValidatePopUpSelector(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("ItemSelected"))
            {
                var key = parameters.GetValue<string>("Key");
                var itemSelected = parameters.GetValue<string>("ItemSelected");

                switch (key)
                {
                    case "CementType":
                        // A new cement type invalidates the product and presentation. The labels
                        // reset, SaveCementType clears readiness, and LoadProductTypeList empties
                        // the presentation list.
                        this.CementTypeSelected = itemSelected;
                        this._cementTypeSelected = itemSelected.ToUpper();
                        this.ProductTypeSelected = this.GetDefaultSelectLabel();
                        this.PresentationSelected = this.GetDefaultSelectLabel();
                        this.SaveCementType();
                        this.LoadProductTypeList();

                        break;
                    case "ProductType":
                        this.ProductTypeSelected = itemSelected;
                        this._productTypeTypeSelected = itemSelected.Trim().ToUpperInvariant();
                        this.PresentationSelected = this.GetDefaultSelectLabel();
                        // Matches on trimmed upper-case names. If nothing matches, _mProductType
                        // becomes null, and SaveProductType then reads its members, so the
                        // selector text must come from this catalog.
                        this._mProductType = this._products.ProductsByType(this._cementTypeSelected).FirstOrDefault(x => x.nombre.Trim().ToUpperInvariant().Equals(this._productTypeTypeSelected));

                        // SaveProductType runs first so that LoadPresentationsType can then
                        // override _isReadyToSave and the builder's presentation for combo,
                        // IsWeber and GRANEL products.
                        this.SaveProductType();
                        this.LoadPresentationsType();

                        break;
                    default:
                        this.PresentationSelected = itemSelected;
                        this._presentationTypeTypeSelected = itemSelected.ToUpper();
                        // Case-insensitive match on the presentation description. A null result is
                        // still passed to SavePresentationType, which only reads its description
                        // through a null-conditional.
                        this._mPresentationType = this._products.PresentationsByProductAndType(this._mProductType, this._cementTypeSelected).FirstOrDefault(x => x.descripcion.ToUpper() == this._presentationTypeTypeSelected.ToUpper());
                        this.SavePresentationType();
                        break;
                }

                // Clearing the amount after any selection fires OnPropertyChanged, which disables
                // both buttons until a quantity is entered again.
                this.AmountEntered = string.Empty;
            }
        }

        /// <summary>
        /// Replays the three selection steps from the edited line's builder. The order matters:
        /// LoadProductTypeList needs _cementTypeSelected, and LoadPresentationsType needs
        /// _mProductType.
        /// </summary>
        private void LoadStoreData(ProductBuilder editProductBuilder)
        {
            this._productBuilderToEdit = editProductBuilder;

            this.ProductCounter = $"Producto NO. {editProductBuilder.GetPosition()}";
            // The rebuilt rows take the edited line's position rather than the end of the list.
            this._countProducts = editProductBuilder.GetPosition();

            //Cement Type
            this._cementTypeSelected = editProductBuilder.GetProductType();
            this.CementTypeSelected = char.ToUpperInvariant(this._cementTypeSelected[0]) + this._cementTypeSelected.ToLower().Substring(1);

            this.LoadProductTypeList();

            this._mProductType = editProductBuilder.GetProduct();
            // The product name is taken as stored, without the trim and upper-casing the selector
            // path applies.
            this._productTypeTypeSelected = this._mProductType.nombre;
            this.ProductTypeSelected = char.ToUpperInvariant(this._productTypeTypeSelected[0]) + this._productTypeTypeSelected.ToLower().Substring(1);

            this.LoadPresentationsType();

            this._mPresentationType = editProductBuilder.GetPresentation();
            this._presentationTypeTypeSelected = this._mPresentationType.descripcion;
            this.PresentationSelected = char.ToUpperInvariant(this._presentationTypeTypeSelected[0]) + this._presentationTypeTypeSelected.ToLower().Substring(1);

            //Amount
            this.AmountEntered = editProductBuilder.GetQuantity().ToString();

            // Pushes the loaded values into the order service's current builder and logs them as
            // edits, since IsEditing is already true. These calls finish with _isReadyToSave true.
            this.SaveCementType();
            this.SaveProductType();
            this.SavePresentationType();

            // SaveCementType hid the presentation selector, so it is shown again for ordinary
            // products, which are the ones that need an explicit presentation.
            if (!this._mProductType.IsCombo && !this._mProductType.IsWeber && !this._cementTypeSelected.Equals(ProductTypeEnum.GRANEL.Name))
            {
                this.ShowPresentationOption = true;
            }
        }

        /// <summary>
        /// Guarda la presentación seleccionada para el producto.
        /// </summary>
        private void SavePresentationType()
        {
            // Writes the chosen presentation into the builder; this is the last required step for
            // ordinary products, so they become ready to save.
            this._orderService.GetCurrentProductBuilder().SetPresentation(this._mPresentationType);
            this._isReadyToSave = true;
            var mEventBuilder = new Dictionary<string, string>();
            mEventBuilder.Add("Detail: ", JsonConvert.SerializeObject(this._mPresentationType));
            if (this.IsEditing)
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, AppCenterLogMessage.PresentationEditedEvent, mEventBuilder);
                this._firebase.SendEvent("Selected", $"Editó Presentación: {JsonConvert.SerializeObject(this._mPresentationType)}");
            }
            else
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, string.Format(AppCenterLogMessage.PresentationEvent, this._mPresentationType?.descripcion), mEventBuilder);
                this._firebase.SendEvent("Selected", $"Presentación: {JsonConvert.SerializeObject(this._mPresentationType?.descripcion)}");
            }
        }

        /// <summary>
        /// Guarda el productoseleccionado.
        /// </summary>
        private void SaveProductType()
        {
            this._orderService.GetCurrentProductBuilder().SetProduct(this._mProductType);
            // Combo products carry only a quantity, so they are ready as soon as they are chosen;
            // other products wait for a presentation.
            this._isReadyToSave = this._mProductType.IsCombo;
            var mEventBuilder = new Dictionary<string, string>();
            mEventBuilder.Add("Detail: ", JsonConvert.SerializeObject(this._mProductType));
            if (this.IsEditing)
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, AppCenterLogMessage.ProductEditedEvent, mEventBuilder);
                this._firebase.SendEvent("Selected", $"Editó Producto: {JsonConvert.SerializeObject(this._mProductType.nombre)}");
            }
            else
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, string.Format(AppCenterLogMessage.ProductTypeEvent, string.Format(AppCenterLogMessage.ProductEvent, this._mProductType.nombre), mEventBuilder));
                this._firebase.SendEvent("Selected", $"Producto: {JsonConvert.SerializeObject(this._mProductType.nombre)}");
            }
        }

        /// <summary>
        /// The condition holds for combo, IsWeber or GRANEL products. For those, the presentation
        /// is picked automatically and the selector stays hidden; for all others, the title-cased
        /// list is built for the user to choose from.
        /// </summary>
        private void LoadPresentationsType()
        {
            var presentationsList = this._products.PresentationsByProductAndType(this._mProductType, this._cementTypeSelected);

            if (!(!this._mProductType.IsCombo && !this._mProductType.IsWeber) || this._cementTypeSelected.Equals(ProductTypeEnum.GRANEL.Name))
            {
                this._orderService.GetCurrentProductBuilder().SetProduct(this._mProductType);
                if (this._cementTypeSelected.Equals(ProductTypeEnum.GRANEL.Name))
                {
                    // For GRANEL, the presentation whose description equals the enum name is used;
                    // this is null if none matches.
                    this._orderService.GetCurrentProductBuilder().SetPresentation(this._mProductType.presentaciones.FirstOrDefault(x => x.descripcion == ProductTypeEnum.GRANEL.Name));
                }
                else
                {
                    // Combo and IsWeber products use their first presentation, or null if the
                    // product has none.
                    this._orderService.GetCurrentProductBuilder().SetPresentation(this._mProductType.presentaciones.FirstOrDefault());
                }

                this.ShowPresentationOption = false;
                this._isReadyToSave = true;
            }
            else
            {
                this._isReadyToSave = false;
                this.ShowPresentationOption = true;
                this._presentationTypeList = new List<string>();
                // Same title-casing as the other lists, e.g. "BULTO" becomes "Bulto".
                this._presentationTypeList.AddRange(presentationsList.Select(x => char.ToUpperInvariant(x.descripcion[0]) + x.descripcion.ToLower().Substring(1)));
            }
        }

        /// <summary>
        /// Writes the cement type into the builder. Readiness is cleared and the presentation
        /// selector hidden, because a new type makes the product and presentation choices stale.
        /// </summary>
        private void SaveCementType()
        {
            this._orderService.GetCurrentProductBuilder().SetProductType(this._cementTypeSelected);
            this._isReadyToSave = false;
            this.ShowPresentationOption = false;

            var mEventBuilder = new Dictionary<string, string>();

            mEventBuilder.Add("Detail: ", this._cementTypeSelected);
            if (this.IsEditing)
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, AppCenterLogMessage.ProductTypeEditedEvent, mEventBuilder);
                this._firebase.SendEvent("Selected", $"Editó tipo de producto: {this._cementTypeSelected}");
            }
            else
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Select, string.Format(AppCenterLogMessage.ProductTypeEvent, this._cementTypeSelected));
                this._firebase.SendEvent("Selected", AppCenterLogMessage.ProductTypeTrackEvent);
            }
        }

        /// <summary>
        /// Rebuilds the product names for the current cement type, empties the presentation
        /// options, and enables the product selector.
        /// </summary>
        private void LoadProductTypeList()
        {
            var productList = this._products.ProductsByType(this._cementTypeSelected);
            this._productTypeList = new List<string>();
            this._presentationTypeList = new List<string>();

            this._productTypeList.AddRange(productList.Select(x => (char.ToUpperInvariant(x.nombre[0]) + x.nombre.ToLower().Substring(1))).ToList());
            this.EnableProductTypeOption = true;
        }

        /// <summary>
        /// The placeholder text also serves as the "nothing chosen yet" marker checked in
        /// SelectProductTypeEvent.
        /// </summary>
        private string GetDefaultSelectLabel()
        {
            return "Seleccionar";
        }

        /// <summary>
        /// Maneja el evento del seleccionado para cargar el seleccioador de tipo de cemento.
        /// </summary>
        private void SelectCementTypeEvent()
        {
            this.ShowSelectPopUp("CementType", this._cementTypeList);
        }

        /// <summary>
        /// Maneja el evento del seleccionado para cargar el seleccioador de tipo de producto.
        /// </summary>
        private void SelectProductTypeEvent()
        {
            // The product selector opens only after a cement type has been chosen, since
            // _productTypeList is filled by that step.
            if (this.CementTypeSelected != this.GetDefaultSelectLabel())
            {
                this.ShowSelectPopUp("ProductType", this._productTypeList);
            }
        }

        /// <summary>
        /// Maneja el evento del seleccionado para cargar el seleccioador de tipo de presentación.
        /// </summary>
        private void SelectPresentationEvent()
        {
            // No guard here; before a product is chosen, the selector opens with an empty list.
            this.ShowSelectPopUp("PresentationType", this._presentationTypeList);
        }

        /// <summary>
        /// Muestra el selector emergente con la lista de opciones indicada.
        /// </summary>
        private void ShowSelectPopUp(string key, List<string> source)
        {
            // Passes the options as "Source" and the step as "Key"; ValidatePopUpSelector reads
            // that key back to route the selection.
            var mParameter = new NavigationParameters();

            mParameter.Add("Source", source);
            mParameter.Add("Key", key);

            // The navigation task is not awaited, so this method returns before the selector is
            // shown.
            this.NavigationService.NavigateAsync("CustomSelectPopUpPage", mParameter, useModalNavigation: true);
        }

        /// <summary>
        /// An edit saves the line again as new; ValidAndAddProduct deletes every row at the edited
        /// line's position once the customer has accepted any rounding.
        /// </summary>
        private void SaveEditProductEvent()
        {
            // Captured before saving because a successful save removes these rows from the
            // coordinator; the first one is logged below.
            var oldProducts = this._orderCoordinator.Products
                .Where(x => x.Position == this._productBuilderToEdit.GetPosition())
                .ToList();

            // SaveProductEvent is async void and returns at its first await, so the analytics
            // below run before the save has finished.
            this.SaveProductEvent();

            var mEventBuilder = new Dictionary<string, string>();
            mEventBuilder.Add("ProductsList", JsonConvert.SerializeObject(oldProducts?.First()));
            AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Click, AppCenterLogMessage.SaveEditedProductEvent, mEventBuilder);
            this._firebase.SendEvent("ClickButton", string.Format(AppCenterLogMessage.SaveEditedProductTrackEvent, JsonConvert.SerializeObject(oldProducts?.First())));
        }

        /// <summary>
        /// Maneja el evento de guardar el producto seleccionado.
        /// </summary>
        private async void SaveProductEvent()
        {
            // Only one save runs at a time; taps while _isBussy is set are ignored.
            if (!this._isBussy)
            {
                this._isBussy = true;

                var result = await this.ValidAndAddProduct();
                if (result)
                {
                    var mParamenter = new NavigationParameters();
                    mParamenter.Add("ProductsCounter", this._countProducts);
                    // The updated row count is returned so the caller can number the next line.
                    await this.NavigationService.GoBackAsync(mParamenter);

                    this.RegisterAnalyticAddProduct();
                }

                // Cleared whether the save succeeded or was cancelled at the rounding dialog, so
                // the user can try again.
                this._isBussy = false;
            }
        }

        /// <summary>
        /// Returns false only when the user declines a rounding proposal; in that case no rows are
        /// removed or inserted.
        /// </summary>
        private async Task<bool> ValidAndAddProduct()
        {
            this._productBuilder = this._orderService.GetCurrentProductBuilder();

            // The parse result is not checked, so an empty or non-numeric amount gives 0. For
            // ordinary products this leads to the below-one-multiple case.
            long.TryParse(this.AmountEntered, out var quantity);

            //información para combo (sólo lleva información de cantidad).
            if (this._mProductType.IsCombo)
            {
                this._productBuilder.SetQuantity(quantity);
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TextChanged, string.Format(AppCenterLogMessage.QuantityEvent, quantity.ToString()));
            }
            else //información para Producto.
            {
                var presentationSelectedByUser = this._productBuilder.GetPresentation();
                // The multiple arrives as text. A value of 0 is treated as 1, so the division
                // below is defined and every quantity counts as exact.
                var multiple = Int32.Parse(presentationSelectedByUser.multiplo);

                if (multiple == 0)
                {
                    multiple = 1;
                }

                // Yields to the caller, so the rest of this method runs as a continuation.
                await Task.Yield();

                //Un producto pertenece a una presentación determinada
                //que define sus unidades en y múltiplos.
                //En el caso que el multiplo no sea igual a la cantidad ingresada para el producto seleccionado.
                var divisor = (double) quantity / (double) multiple;

                //En el caso que la división dé menor a 1, se muestra un mensaje indicando que la cantidad ingresada no es posible.
                if (divisor < 1)
                {
                    var result = await this.ShowProductQuantityFixed(multiple, multiple);
                    if (result)
                    {
                        this._productBuilder.SetQuantity(multiple);
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TextChanged, string.Format(AppCenterLogMessage.QuantityEvent, multiple.ToString()));
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    //Se remueve la fracción decimal de la división resultante.
                    var divisorFraction = Math.Floor(divisor);

                    //Compruebo si la división dio exacta para generar el precio con múltiplo en base a la cantidad se le esta asignando.
                    var divisorDecimal = divisor - divisorFraction;
                    // An exact multiple, e.g. 30 with a multiple of 10 (3.0), is kept as entered
                    // without a dialog.
                    if (divisorDecimal.Equals(0))
                    {
                        this._productBuilder.SetQuantity(quantity);
                        AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TextChanged, string.Format(AppCenterLogMessage.QuantityEvent, quantity.ToString()));
                    }
                    else
                    {
                        //Si el decimal resultante de la división es menor a 0.5 se envía el precio del múltiplo inmediatamente inferior a la cantidad que se está asignando.
                        if (divisorDecimal <= 0.5)
                        {
                            var quantityResult = (long) divisorFraction * multiple;
                            var result = await this.ShowProductQuantityFixed(quantityResult, multiple);

                            if (result)
                            {
                                this._productBuilder.SetQuantity(quantityResult);
                                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TextChanged, string.Format(AppCenterLogMessage.QuantityEvent, quantityResult.ToString()));
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            //En caso contrario, se envía el precio del múltiplo inmediatamente superior a la cantidad que se está asignando.
                            var quantityResult = (long) (divisorFraction + 1) * multiple;
                            var result = await this.ShowProductQuantityFixed(quantityResult, multiple);

                            if (result)
                            {
                                this._productBuilder.SetQuantity(quantityResult);
                                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.TextChanged, string.Format(AppCenterLogMessage.QuantityEvent, quantityResult.ToString()));
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            if (this.IsEditing)
            {
                // ToList takes a snapshot, because RemoveProduct changes the collection being
                // filtered. Each old row is dropped from the coordinator and deleted from storage
                // by its Id.
                foreach (var productModel in this._orderCoordinator.Products.Where(x => x.Position == this._productBuilderToEdit.GetPosition()).ToList())
                {
                    this._orderCoordinator.RemoveProduct(productModel);
                    this._orderService.DeleteOrderProduct(productModel.Id);
                }
            }

            // In edit mode, _countProducts was set to the edited position by LoadStoreData, so the
            // new rows take that position.
            this._productBuilder.SetPosition(this._countProducts);

            if (this._mProductType.IsCombo)
            {
                var products = this._productService.FindComboByPresentation(this._mProductType.presentaciones[0].codigo);
                // A combo becomes a single row whose Id equals the current counter, and the
                // counter then moves past it.
                var product = this._productBuilder.BuildCombo();
                product.Id = this._countProducts;
                this._orderCoordinator.AddProduct(product);
                this._orderService.InsertOrderProduct(product, 2);
                this._countProducts++;
            }
            else
            {
                var deliveredProduct = string.Empty;
                // The coordinator may turn one builder into several rows. Each row is added and
                // stored, and the counter advances once per row.
                var productsMaterial = this._orderCoordinator.InsertProducts(this._productBuilder, this._products, this._countProducts, out bool nonStandardQuantity, out long validQuantity, out deliveredProduct, out long standardQuantity);

                foreach (var deliveryProductModel in productsMaterial)
                {
                    this._orderCoordinator.AddProduct(deliveryProductModel);
                    this._countProducts++;
                    this._orderService.InsertOrderProduct(deliveryProductModel, 2);
                }
            }

            return true;
        }
        /// <summary>
        /// Shows a confirmation stating the pack size and the rounded amount, using the cement type
        /// in lower case as the unit. A true result makes the caller apply the rounded quantity;
        /// false aborts the save.
        /// </summary>
        private async Task<bool> ShowProductQuantityFixed(long quantity, int multiple)
        {
            var cementType = this._productBuilder.GetProductType();
            var message = $"La presentación estándar de este producto es en pacas de {multiple} {cementType.ToLower()}. Tu pedido será redondeado a {quantity} {cementType.ToLower()}.";

            var result = await this.DialogsComponent.Confirm(message, "Cambiar", "Cancelar");

            return result;
        }

        /// <summary>
        /// Regresa a la página anterior con la navegación a una ruta en welronexo.
        /// </summary>
        private async void GoBackEvent()
        {
            // Closes the modal popup without passing parameters back.
            var response = await this.NavigationService.GoBackAsync(useModalNavigation: true).ConfigureAwait(true);
        }

        #region PropertyChanged

        /// <summary>
        /// Maneja el evento para ver cuando el formulario está listo para
        /// guardar el producto seleccionado.
        /// </summary>
        /// <param name="args">Argumentos del Evento.</param>
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args)
        {
            // The base notification goes out first; the button flags are then derived from the new
            // amount.
            base.OnPropertyChanged(args);

            // Re-evaluated only on amount changes, so changes to _isReadyToSave alone do not
            // update the buttons until the amount is set or changes.
            if (args.PropertyName == "AmountEntered")
            {
                // Both flags are cleared first, so at most one of them ends up enabled: edit mode
                // uses EditEnabled, add mode uses EnableSaveButton.
                this.EnableSaveButton = false;
                this.EditEnabled = false;

                if (!string.IsNullOrWhiteSpace(this.AmountEntered) && this._isReadyToSave)
                {
                    if (this.IsEditing)
                    {
                        this.EditEnabled = true;
                    }
                    else
                    {
                        this.EnableSaveButton = true;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Re-reads the current builder after navigation and logs the saved product's Id, name,
        /// quantity and combo flag, using the edit or add event depending on IsEditing.
        /// </summary>
        private void RegisterAnalyticAddProduct()
        {
            this._productBuilder = this._orderService.GetCurrentProductBuilder();

            Dictionary<string, string> mEventBuilder = new Dictionary<string, string>();
            mEventBuilder.Add("ProductId", this._productBuilder.GetProduct()?.Id.ToString());
            mEventBuilder.Add("ProductName", this._productBuilder.GetProduct()?.nombre);
            mEventBuilder.Add("Cantidad", this._productBuilder.GetQuantity().ToString());
            mEventBuilder.Add("IsCombo", this._productBuilder.GetProduct()?.IsCombo.ToString());

            if (this.IsEditing)
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Click, AppCenterLogMessage.EditProductEvent, mEventBuilder);
                this._firebase.SendEvent("ClickButton", $"Editar Producto: ProductId {this._productBuilder.GetProduct()?.Id.ToString()} ProductName {this._productBuilder.GetProduct()?.nombre}");
            }
            else
            {
                AppCenterAnalyticsHelper.RegisterEvent(TypeEvent.Click, AppCenterLogMessage.AddProductEvent, mEventBuilder);
                this._firebase.SendEvent("ClickButton", $"Agregar producto: Product {this._productBuilder.GetProduct()?.Id.ToString()} ProductName {this._productBuilder.GetProduct()?.nombre} Cantidad {this._productBuilder.GetQuantity().ToString()}");
            }
        }
    }
}
