/*
 * Manages the order a user is building, keeping it both in memory and in a local store, and
 * forwards order, price, delivery-date and payment queries to remote web-service repositories. The
 * order being built lives in a static OrderCoordinator that every instance shares, and the product
 * builder is held the same way. Most methods read or write that coordinator, then save it through
 * the local order, product, presentation, combo-item and delivery-product repositories.
 * SaveOrderConsulted rebuilds the coordinator from an order fetched from the service: it clears
 * local data, reloads the account's catalogue and replays each detail line as a delivery product.
 * The query methods follow one pattern: map the domain request to a DTO with AutoMapper, call the
 * web-service repository, and map the reply back.
 */
using Base.Infraestructure.DTO.Request.Order;
using Common.Base.Exceptions;
using Common.Base.Helper;
using Common.Cemento.Enum;
using Common.Cemento.Resources;
using Common.Enum;
using Domain.Cemento.Coordinator;
using Domain.Cemento.Models;
using Domain.Cemento.Request.OrderDetail;
using Domain.Cemento.Response;
using Domain.Cemento.Response.OrderDetail;
using Domain.Models.Builder;
using Domain.Request;
using Domain.Request.OrderDetail;
using Domain.Request.PromiseOrigin;
using Domain.Response;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Domain.Response.OrderDetail;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Data;
using Infraestructure.Cemento.DTO;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.Request.OrderDetail;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.DTO.Response.OrderDetail;
using Infraestructure.Cemento.DTO.V3;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Request;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.OrderDetail;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Response.OrderDetail;
using Infraestructure.Entities;
using Infraestructure.Repositories.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    /// <summary>
    /// Holds no per-request state of its own beyond injected repositories; the order in progress
    /// and the product builder sit in static fields, so two instances see and change the same
    /// order.
    /// </summary>
    public class OrderService : IOrderService
    {
        private readonly IWsOrderRepository _wsOrderRepositoty;
        private readonly IWsProductRepository _wsProductRepository;
        private readonly IAccountRepository _accountRepository;
        private readonly IUserRepository _userRepo;
        private readonly IDeviceRepository _deviceRepo;
        private readonly IOrderRepository _orderRepository;
        private readonly IProductRepository _productRepository;
        private readonly IPresentationRepository _presentationRepository;
        private readonly IComboItemRepository _comboItemRepository;
        private readonly IDeliveryProductRepository _deliveryProductRepository;
        private readonly AutoMapper.IMapper _mapper;
        /// <summary>
        /// The order in progress, shared process-wide. It is set to null by DeleteOrder and
        /// recreated lazily by GetCurrentOrder; InitOrder and several other methods read it
        /// directly, so GetCurrentOrder must have run first.
        /// </summary>
        private static OrderCoordinator _orderCoordinator;
        /// <summary>
        /// The product builder currently in use, replaced by InitializeProductBuilder and lazily
        /// created by GetCurrentProductBuilder.
        /// </summary>
        private static ProductBuilder _product;
        public Action ReloadProducts { get; set; }
        /// <summary>
        /// Static dictionary shared by all instances; the constructor creates it only the first
        /// time, so later instances reuse the same one.
        /// </summary>
        private static Dictionary<string, ProductListModel> _cacheProductList;
        public static double LimitOrderInMinutes = 60;
        public OrderService(IAccountRepository accountRepository,
            IWsProductRepository wsProductRepository,
            IUserRepository userRepo,
            IDeviceRepository deviceRepo,
            Common.Base.Dependencies.Mapper.IMapperDependency mapperDependency,
            IWsOrderRepository wsOrderRepositoty,
            IOrderRepository orderRepository,
            IProductRepository productRepository,
            IPresentationRepository presentationRepository,
            IComboItemRepository comboItemRepository,
            IDeliveryProductRepository deliveryProductRepository
            )
        {
            _wsProductRepository = wsProductRepository;
            _accountRepository = accountRepository;
            _mapper = mapperDependency.GetMapper();
            _deviceRepo = deviceRepo;
            _userRepo = userRepo;
            _wsOrderRepositoty = wsOrderRepositoty;
            _orderRepository = orderRepository;
            _productRepository = productRepository;
            _presentationRepository = presentationRepository;
            _comboItemRepository = comboItemRepository;
            _deliveryProductRepository = deliveryProductRepository;
            // Only the first construction creates the dictionary; later constructions keep
            // whatever earlier instances put in it.
            if (_cacheProductList == null)
            {
                _cacheProductList = new Dictionary<string, ProductListModel>();
            }
        }

        /// <summary>
        /// Returns the shared coordinator, creating an empty one when none exists, for example
        /// right after DeleteOrder.
        /// </summary>
        public OrderCoordinator GetCurrentOrder()
        {
            if (_orderCoordinator == null)
            {
                _orderCoordinator = new OrderCoordinator();
            }

            return _orderCoordinator;
        }

        /// <summary>
        /// Asks the order web service whether the minimum-size rule is active, passing a fixed
        /// endpoint path and base address to the repository.
        /// </summary>
        public async Task<bool> GetMinSizeActive()
        {
            return await _wsOrderRepositoty.GetMinSizeActive("col/cement/placeorders//api/Order/getAutorizeOrder", "https://api.orders.example/");
        }

        /// <summary>
        /// Replaces the local product catalogue with the one the web service returns for this
        /// sold-to and ship-to pair. The service answers with groups, each holding a category and
        /// its products. Every group is mapped, added to the returned list and saved with its
        /// category.
        /// </summary>
        public async Task<ProductListModel> GetProductByAccountAsync(AccountModel accountParent, AccountModel account)
        {
            ProductListModel productListModel = new ProductListModel { Products = new List<ProductModel>() };
            AccountEntity acountParentEntity = _mapper.Map<AccountEntity>(accountParent);
            AccountEntity acountEntity = _mapper.Map<AccountEntity>(account);
            UserEntity userEntity = _userRepo.GetCurrentUser();
            DeviceEntity deviceEntity = _deviceRepo.GetCurrentDevice();
            // Both tables are emptied before the remote call, so if the call fails or returns
            // nothing the local catalogue stays empty.
            _productRepository.DeleteAll();
            _presentationRepository.DeleteAll();

            var productResponseDTOList = await _wsProductRepository.GetAllByAccountAsync(acountParentEntity, acountEntity, userEntity, deviceEntity);
            // A null or empty answer yields a list model whose Products list is empty, not null.
            if (productResponseDTOList != null && productResponseDTOList.Count > 0)
            {
                foreach (var p in productResponseDTOList)
                {
                    var productsModel = _mapper.Map<List<ProductModel>>(p.Products);
                    productListModel.Products.AddRange(productsModel);
                    await SaveProducts(productsModel, account, p.Category);
                }
            }

            return productListModel;
        }

        /// <summary>
        /// Saves each product stamped with the account's client code and category, then its
        /// presentations, then for combo products each combo item of each presentation.
        /// </summary>
        private async Task SaveProducts(List<ProductModel> productsModel, AccountModel account, CategoryProductEnum category)
        {
            foreach (var p in productsModel)
            {
                var product = _mapper.Map<ProductEntity>(p);
                product.AccountClientCode = account.Client;
                product.Categoria = category;
                // The product is inserted before its presentations because each presentation takes
                // product.Id, read after this insert.
                _productRepository.Insert(product);
                foreach (var pr in p.presentaciones)
                {
                    var presentation = _mapper.Map<PresentationEntity>(pr);
                    presentation.ProductId = product.Id;
                    _presentationRepository.Insert(presentation);
                    if (product.IsCombo)
                    {
                        foreach (var comboItem in pr.Combo)
                        {
                            // Each combo item is stamped with the code of the presentation it
                            // belongs to before being mapped, so the saved row can be joined back
                            // to that presentation.
                            comboItem.PresentationCod = pr.codigo;
                            var comboItemEntity = _mapper.Map<ComboItemEntity>(comboItem);
                            _comboItemRepository.Insert(comboItemEntity);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the in-progress order from an order fetched from the service so it can be
        /// placed again. The order of steps matters: DeleteOrder clears local data and the
        /// coordinator, GetCurrentOrder recreates it, and InitOrder inserts a blank order row and
        /// copies its Id into the coordinator. Only then can the account, catalogue, delivery,
        /// unload and credit settings be filled in and each detail line replayed as a saved
        /// delivery product at step six.
        /// </summary>
        public async Task SaveOrderConsulted(GetOrderDetailResponseModel orderHeaderDetailModel, string typeDes)
        {
            DeleteOrder();
            var currentOrder = GetCurrentOrder();
            var mapOrder = InitOrder();
            var accountParentEntity = _accountRepository.GetAccountParentByCode(orderHeaderDetailModel.Header.SoldToCode);
            AccountEntity accountEntity = _accountRepository.GetAccountByCode(orderHeaderDetailModel.Header.ShipToCode);
            // Both the sold-to and the ship-to account must already exist locally; otherwise the
            // order cannot be repeated and the method throws before anything else is loaded.
            if (accountEntity == null || accountParentEntity == null)
            {
                throw new Exception(Messages.ErrorNoOrderRepeat);
            }
            mapOrder.AccountParentCode = orderHeaderDetailModel.Header.SoldToCode;
            mapOrder.AccountCode = orderHeaderDetailModel.Header.ShipToCode;
            AccountModel accountParentModel = _mapper.Map<AccountModel>(accountParentEntity);
            AccountModel accountModel = _mapper.Map<AccountModel>(accountEntity);
            _orderCoordinator.AccountParent = accountParentModel;
            _orderCoordinator.Account = accountModel;
            _orderCoordinator.CategoryProduct = orderHeaderDetailModel.Header.CategoryProduct;
            // Reloading the catalogue also wipes and refills the local product and presentation
            // tables.
            var products = await GetProductByAccountAsync(accountParentModel, accountModel);
            if (products == null || products.Products.Count <= 0 || products.ProductTypes.Count <= 0)
            {
                throw new GeneralException(Messages.NoProductsInAccount);
            }
            // Matches the delivery type by name, ignoring case and surrounding spaces; if no name
            // matches, the coordinator gets null.
            DeliveryType deliveryType = DeliveryTypeEnum.GetDeliveryTypes().ToList().Where(x => x.Name.ToUpper().Trim() == orderHeaderDetailModel.Header.ShipCondDesc.ToUpper().Trim()).FirstOrDefault();
            _orderCoordinator.DeliveryType = deliveryType;
            List<UnloadType> unloadTypels = UnloadTypeEnum.GetUnoloadTypes().ToList();
            // The "Sin descargue" description forces the account's unload code to "01" before the
            // unload type lookup below.
            if (typeDes == "Sin descargue")
            {
                accountEntity.DescType = "01";
            }

            if (accountEntity.DescType != null)
            {
                // The unload code may match either the Id or the Code of an unload type, both
                // compared as strings after trimming the account value.
                UnloadType unloadType = unloadTypels.Where(y => y.Id.ToString() == accountEntity.DescType.Trim() || y.Code.ToString() == accountEntity.DescType.Trim()).FirstOrDefault();
                _orderCoordinator.UnloadType = unloadType;
            }
            List<CreditType> creditTypeList = await GetCreditTypes();
            // Picks the credit type whose code equals the order's pay condition, or null when none
            // matches.
            _orderCoordinator.CreditType = creditTypeList
               .Where(ct => ct.Code == orderHeaderDetailModel.Header.PayCondition)
               .FirstOrDefault();
            _orderCoordinator.Step = (int)StepEnum.StepSixth;
            _orderCoordinator.OrderNumber = string.Empty;
            // The entity is mapped from the coordinator, which already carries the Id assigned by
            // InitOrder, so the UpdateOrder call below targets that row.
            mapOrder = _mapper.Map<OrderEntity>(_orderCoordinator);
            List<DeliveryProductEntity> deliveryProductList = new List<DeliveryProductEntity>();
            // Delivery product ids are numbered 1, 2, 3… in the order matched lines are processed.
            int idProducto = 1;
            bool flagFirstTime = false;
            if (orderHeaderDetailModel.Details.Count() > 0)
            {
                int position = 1;
                // Details are sorted by product code, so ids and positions follow code order, not
                // the order the service returned.
                List<OrderDetailModel> detailsOrder = orderHeaderDetailModel.Details.OrderBy(x => x.ProductCode).ToList();
                List<ProductModel> productsModel = new List<ProductModel>();
                List<DeliveryProductModel> deliveryProductModelList = new List<DeliveryProductModel>();
                foreach (OrderDetailModel productDetail in detailsOrder)
                {
                    string codeProduct = string.Empty;
                    codeProduct = productDetail.ProductCode;
                    ProductModel product = new ProductModel();
                    PresentationModel pp = new PresentationModel();
                    // The detail's code is compared with each presentation code as a string; the
                    // first product holding a matching presentation wins, and a copy of it keeps
                    // only that one presentation.
                    foreach (var prod in products.Products)
                    {
                        pp = prod.presentaciones.Where(pr => pr.codigo.ToString() == codeProduct).FirstOrDefault();
                        if (pp != null)
                        {
                            product = new ProductModel { nombre = prod.nombre, IsCombo = prod.IsCombo, Id = prod.Id, Categoria = prod.Categoria };
                            product.presentaciones = new List<PresentationModel> { pp };
                            break;
                        }
                    }
                    // A detail whose code matches no presentation leaves presentaciones null and
                    // is skipped, without taking an id or position.
                    if (product.presentaciones != null)
                    {
                        // The first matched line sets the order's category and saves it, so the
                        // order takes the category of the lowest-sorted matching product code.
                        if (!flagFirstTime)
                        {
                            flagFirstTime = true;
                            mapOrder.CategoryProduct = product.Categoria;
                            _orderRepository.UpdateOrder(mapOrder);
                            _orderCoordinator.CategoryProduct = product.Categoria;
                        }
                        DeliveryProductModel deliveryProductModel = new DeliveryProductModel();
                        deliveryProductModel.Id = idProducto;
                        // The quantity is cast to int, so any fractional part is dropped; for
                        // example 12.7 becomes 12.
                        deliveryProductModel.Quantity = (int)productDetail.Quantity;
                        deliveryProductModel.UnloadType = accountEntity.DescType;
                        codeProduct = productDetail.ProductCode;
                        // Position is raised before it is stored, so the first matched line gets
                        // position 2, the next 3, and so on.
                        position++;
                        deliveryProductModel.ProductType = product.presentaciones.FirstOrDefault().tipo;
                        deliveryProductModel.Product = product;
                        deliveryProductModel.Presentation = pp;
                        deliveryProductModel.Position = position;
                        deliveryProductModel.IsCombo = product.IsCombo;

                        idProducto += 1;
                        DeliveryProductEntity deliveryProduct = _mapper.Map<DeliveryProductEntity>(deliveryProductModel);
                        deliveryProduct.OrderId = mapOrder.Id;
                        deliveryProductList.Add(deliveryProduct);
                        deliveryProductModelList.Add(deliveryProductModel);
                        // Each line is saved right away through InsertOrderProduct, which also
                        // keeps the order at step six and updates the order row first.
                        InsertOrderProduct(deliveryProductModel, (int)StepEnum.StepSixth);
                    }

                    // The coordinator's product list is replaced by the growing list on every
                    // pass, so after the loop it holds every matched line.
                    _orderCoordinator.Products = deliveryProductModelList;
                }
            }
        }

        /// <summary>
        /// Replaces the shared builder with one seeded from the given delivery product and returns
        /// it.
        /// </summary>
        public ProductBuilder InitializeProductBuilder(DeliveryProductModel deliveryProductModel)
        {
            return _product = new ProductBuilder(deliveryProductModel);
        }

        /// <summary>
        /// Returns the shared builder, creating an empty one when none exists yet.
        /// </summary>
        public ProductBuilder GetCurrentProductBuilder()
        {
            if (_product == null)
            {
                _product = new ProductBuilder();
            }

            return _product;
        }

        /// <summary>
        /// Turns each remote pay condition into a credit type: the code is copied, the description
        /// trimmed, and the day count read from the untrimmed description.
        /// </summary>
        public async Task<List<CreditType>> GetCreditTypes()
        {
            List<CreditType> creditTypeList = new List<CreditType>();
            List<PayConditionModel> payConditionList = await GetPayConditionsAsync();
            foreach (PayConditionModel condition in payConditionList)
            {
                CreditType pay = new CreditType
                {
                    Code = condition.ConditionCode,
                    Description = condition.Condition.Trim(),
                    Days = PullOutPayConditionDaysFromDescription(condition.Condition)
                };
                creditTypeList.Add(pay);
            }
            return creditTypeList;
        }

        /// <summary>
        /// Reads the day count from text of the form "Crédito N Día". For "Crédito 30 Días" the
        /// group captures "30" and 30 is returned. Text without that pattern, or a number too large
        /// for int, returns -1.
        /// </summary>
        private static int PullOutPayConditionDaysFromDescription(string description)
        {
            Regex regex = new Regex(@"Crédito (\d+) Día");
            Match match = regex.Match(description);
            if (match.Success && int.TryParse(match.Groups[1].Value, out int days))
            {
                return days;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Builds the place-order request from the coordinator and sends it. Detail lines get
        /// position numbers 10, 20, 30… and take price fields from each product's first price
        /// entry. When the delivery type is RETIRA, a second call decides whether the agenda button
        /// is shown. Delivery type, unload type and credit type must all be set, because their
        /// codes and names are read without null checks.
        /// </summary>
        public async Task<AddOrderResponseModel> InsertOrderAsync(
            OrderCoordinator orderCoordinator,
            Guid transactionId,
            string origin,
            bool isDuplicate = false)
        {
            AccountEntity accountEntity = _mapper.Map<AccountEntity>(orderCoordinator.Account);
            var accountDTO = _mapper.Map<AccountDTO>(accountEntity);
            UserEntity userEntity = _userRepo.GetCurrentUser();
            orderCoordinator.Products.Sum(p => p.Quantity);
            List<AddOrderDetailRequestDTO> orderDeatils = new List<AddOrderDetailRequestDTO>();
            int count = 10;

            foreach (var prod in _orderCoordinator.Products)
            {
                // A product without prices gets one default price entry, so the price fields below
                // read that entry's values instead of falling back to 0.
                if (prod.ProductPrice.Count == 0)
                {
                    prod.ProductPrice.Add(new ProductPriceDataResponseModel());
                }
                AddOrderDetailRequestDTO addOrderDetailRequestDTO = new AddOrderDetailRequestDTO();
                addOrderDetailRequestDTO.PosNumber = count.ToString();
                addOrderDetailRequestDTO.ProductCode = prod.Presentation.codigo.ToString();
                addOrderDetailRequestDTO.CityType = prod.DeliveryDate.Citytype;
                addOrderDetailRequestDTO.PlantCode = prod.DeliveryDate.PlantCode;
                addOrderDetailRequestDTO.Quantity = prod.Quantity;
                // Delivery dates are stored as ticks, so a DateTime is rebuilt from them here.
                addOrderDetailRequestDTO.DeliveryDate = new DateTime(prod.DeliveryDate.DeliveryDate);
                addOrderDetailRequestDTO.UnloadType = orderCoordinator.UnloadType.Code;
                addOrderDetailRequestDTO.NegotiationType = prod.NegociationType;
                addOrderDetailRequestDTO.NegotiationId = prod.Presentation.negociacion;
                // The commercial text is used as the product name when present; otherwise the
                // product's own name is used.
                addOrderDetailRequestDTO.ProductName = string.IsNullOrEmpty(prod.Presentation.TextoComercial) ? prod.Product.nombre : prod.Presentation.TextoComercial;
                addOrderDetailRequestDTO.PresentationName = prod.Presentation.descripcion;
                addOrderDetailRequestDTO.UnitMeasure = prod.Presentation.unidadMedida;
                addOrderDetailRequestDTO.BonificationFlag = prod.ProductPrice.FirstOrDefault()?.BonificationFlag;
                addOrderDetailRequestDTO.Subtotal = prod.ProductPrice.FirstOrDefault()?.SubTotal ?? 0;
                addOrderDetailRequestDTO.Iva = prod.ProductPrice.FirstOrDefault()?.Iva ?? 0;
                addOrderDetailRequestDTO.TotalPrice = prod.ProductPrice.FirstOrDefault()?.TotalPrice ?? 0;
                addOrderDetailRequestDTO.IsPartOfCombo = false;
                // Position numbers step by 10, so three products are numbered "10", "20" and "30".
                count += 10;
                orderDeatils.Add(addOrderDetailRequestDTO);
            }
            // Builds the client block sent with the order from the parent account, the ship-to
            // account and the current user's email.
            ClienteInfoContract infoClient = GetClientMeasurementExperienceEmail(orderCoordinator.AccountParent, accountDTO, userEntity.Email);

            AddOrderRequestDTO orderDTO = new AddOrderRequestDTO
            {
                IsDuplicateOrder = isDuplicate,
                SoldToCode = orderCoordinator.AccountParent.Client,
                ShipTo = accountDTO.Client,
                OrderDate = DateTime.Now,
                PurOrder = _orderCoordinator.OrderNumber,
                ShipCond = _orderCoordinator.DeliveryType.Code,
                PayCondition = _orderCoordinator.CreditType.Code,
                Company = _orderCoordinator.Account.NIT,
                Details = orderDeatils,
                Client = _orderCoordinator.Account.Name,
                DeliveryAddress = _orderCoordinator.Account.AddresOne,
                PayConditionName = _orderCoordinator.CreditType.Description,
                UnloadTypeName = _orderCoordinator.UnloadType.Name,
                TransactionId = transactionId,
                Origin = origin,
                EmailForSend = userEntity.Email,
                ClientInfo = infoClient
            };

            var responseMinimum = await _wsOrderRepositoty.InserOrderAsync(orderDTO);
            AddOrderResponseModel mappedObj = _mapper.Map<AddOrderResponseModel>(responseMinimum);
            // Delivery type names are compared in lower case, so "Retira" and "RETIRA" count as
            // the same.
            if (orderCoordinator.DeliveryType.Name.ToLower() == DeliveryTypeEnum.RETIRA.Name.ToLower())
            {
                bool showAgendaButton = await _wsOrderRepositoty.ValidateIfShowsAgendaButton(orderDTO);
                mappedObj.ShowAgendaButton = showAgendaButton;
            }
            return mappedObj;
        }

        /// <summary>
        /// Trims the required account fields, so NIT, the two client codes, name, municipality and
        /// address line one must be non-null. Business type, segment and subsegment become empty
        /// strings when null or empty. Interaction and source are fixed tags.
        /// </summary>
        private ClienteInfoContract GetClientMeasurementExperienceEmail(AccountModel accountParent, AccountDTO accountDTO, string email)
        {
            return new ClienteInfoContract
            {
                nit = accountParent.NIT.Trim(),
                codigo_padre = accountParent.Client.Trim(),
                codigo_hijo = accountDTO.Client.Trim(),
                nombre_hijo = accountDTO.Name.Trim(),
                ciudad = accountDTO.Municipality.Trim(),
                correo_electronico = email,
                direccion = accountDTO.AddresOne.Trim(),
                interaccion = "TPA",
                negocio = !string.IsNullOrEmpty(accountDTO.ClientTypeDescription) ? accountDTO.ClientTypeDescription.Trim() : string.Empty,
                segmento = !string.IsNullOrEmpty(accountDTO.Segment) ? accountDTO.Segment.Trim() : string.Empty,
                subsegmento = !string.IsNullOrEmpty(accountDTO.SubSegment) ? accountDTO.SubSegment.Trim() : string.Empty,
                source = "CEMAPP"
            };
        }

        /// <summary>
        /// Maps the products to DTOs, asks the product web service for delivery dates and maps the
        /// answer back.
        /// </summary>
        public async Task<List<ProductWithDateResponseModel>> GetDeliveryDateV3Async(List<ProductForRequestDateModel> products)
        {
            List<ProductForRequestDateDTO> productsDTO = _mapper.Map<List<ProductForRequestDateDTO>>(products);
            List<ProductWithDateResponseDTO> resultProductsDTO = await _wsProductRepository.GetDeliveryDateV3Async(productsDTO);
            var result = _mapper.Map<List<ProductWithDateResponseModel>>(resultProductsDTO);
            return result;
        }

        /// <summary>
        /// Maps the products to DTOs, asks the product web service for prices and maps the answer
        /// back.
        /// </summary>
        public async Task<List<ProductWithPriceResponseModel>> GetProductsWithPriceV3Async(List<ProductForRequestPriceModel> products)
        {
            List<ProductForRequestPriceDTO> productsDTO = _mapper.Map<List<ProductForRequestPriceDTO>>(products);
            List<ProductWithPriceResponseModel> modelResult = new List<ProductWithPriceResponseModel>();
            var result = await _wsProductRepository.GetProductPriceV3Async(productsDTO);
            return _mapper.Map<List<ProductWithPriceResponseModel>>(result);
        }

        /// <summary>
        /// Sends the promise-and-prices query to the order web service and returns the mapped
        /// reply.
        /// </summary>
        public async Task<PromiseAndPricesResponseModel> GetPromiseAndPrices(PromiseAndPricesRequestModel request)
        {
            var requestDto = _mapper.Map<PromiseAndPricesRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetPromiseAndPricesAsync(requestDto);
            var responseModel = _mapper.Map<PromiseAndPricesResponseModel>(orderResponse);
            return responseModel;
        }

        /// <summary>
        /// Sends a modification built from a promise-and-prices reply and returns the mapped
        /// outcome.
        /// </summary>
        public async Task<ModifyOrderResponseModel> ModifyOrder(PromiseAndPricesResponseModel request)
        {
            var requestDto = _mapper.Map<PromiseAndPricesResponseDTO>(request);
            var responseDto = await _wsOrderRepositoty.ModifyOrderAsync(requestDto);
            var responseModel = _mapper.Map<ModifyOrderResponseModel>(responseDto);
            return responseModel;
        }


        /// <summary>
        /// Sends the cancellation request and maps the reply into the same response type used for
        /// modifications.
        /// </summary>
        public async Task<ModifyOrderResponseModel> CancelOrder(CancelOrderRequestModel request)
        {
            var requestDto = _mapper.Map<CancelOrderRequestDTO>(request);
            var responseDto = await _wsOrderRepositoty.CancelOrderAsync(requestDto);
            var responseModel = _mapper.Map<ModifyOrderResponseModel>(responseDto);
            return responseModel;
        }

        /// <summary>
        /// Fetches summary information for the orders matching the request.
        /// </summary>
        public async Task<List<InfoOrderResponseModel>> GetInfoOrders(GetInfoOrderRequestModel request)
        {
            var requestDto = _mapper.Map<GetInfoOrderRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetInfoOrdersAsync(requestDto);
            var responseModel = _mapper.Map<List<InfoOrderResponseModel>>(orderResponse);
            return responseModel;
        }

        /// <summary>
        /// Fetches the detail lists of the orders matching the request; SaveOrderConsulted can
        /// replay one of them.
        /// </summary>
        public async Task<List<GetOrderDetailResponseModel>> GetOrderDetail(GetOrderDetailRequestModel request)
        {
            var requestDto = _mapper.Map<GetGetOrderDetailRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetOrderDetailAsync(requestDto);
            var responseModel = _mapper.Map<List<GetOrderDetailResponseModel>>(orderResponse);
            return responseModel;
        }

        /// <summary>
        /// Any reply code other than 200 is raised as a controlled service error carrying the
        /// service's message; only a 200 reply's Data is mapped.
        /// </summary>
        public async Task<GetReferalResponseModel> GetReferalOrder(GetReferalRequestModel request)
        {
            var requestDto = _mapper.Map<GetReferalRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetReferalOrder(requestDto);
            if (orderResponse.Code != 200)
            {
                throw new WsControlledErrorException(orderResponse.Message);
            }
            var responseModel = _mapper.Map<GetReferalResponseModel>(orderResponse.Data);
            return responseModel;
        }

        /// <summary>
        /// Fetches GPS tracking data for an order and maps it to the response model.
        /// </summary>
        public async Task<ConsultGPSResponseModel> GetOrderDetailGps(OrderDetailGpsRequestModel request)
        {
            var requestDto = _mapper.Map<ConsultTramaRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetOrderDetailGpsAsync(requestDto);
            var responseModel = _mapper.Map<ConsultGPSResponseModel>(orderResponse);
            return responseModel;
        }

        /// <summary>
        /// Saves the coordinator over the stored order. If no order row exists yet, InitOrder
        /// inserts one and gives the coordinator its Id first, so the mapped entity refers to an
        /// existing row.
        /// </summary>
        public void UpdateOrder()
        {
            OrderEntity orderEntity = GetLastOrder();
            if (orderEntity == null)
            {
                InitOrder();
            }
            orderEntity = _mapper.Map<OrderEntity>(_orderCoordinator);
            _orderRepository.UpdateOrder(orderEntity);
        }

        /// <summary>
        /// Rewrites every delivery-product row from the coordinator and assigns view ids that leave
        /// room after combos. Each product takes the next number, and the counter then skips its
        /// combo item count. For example, a combo with 2 items gets 1 and the next product gets 4.
        /// If the coordinator has no products, existing rows are left as they are.
        /// </summary>
        public void UpdateOrderProducts()
        {
            if (_orderCoordinator.Products != null && _orderCoordinator.Products.Count() > 0)
            {
                _deliveryProductRepository.DeleteAll();
                int count = 0;
                foreach (DeliveryProductModel deliveryProductModel in _orderCoordinator.Products)
                {
                    count++;
                    DeliveryProductEntity deliveryProduct = _mapper.Map<DeliveryProductEntity>(deliveryProductModel);
                    deliveryProduct.OrderId = _orderCoordinator.Id;
                    deliveryProduct.IdInView = count;
                    // The view id is written to the model as well as the entity, so later price
                    // lookups by IdInView match what was saved.
                    deliveryProductModel.IdInView = count;
                    _deliveryProductRepository.Insert(deliveryProduct);
                    count += deliveryProductModel.Product.QuantityProductsCombo;
                }
            }
        }

        /// <summary>
        /// Raises the order's step to the given one but never lowers it: step 3 with step 6 becomes
        /// 6, while step 7 stays 7. The order row is updated before the product row is inserted so
        /// the product's OrderId refers to it.
        /// </summary>
        public void InsertOrderProduct(DeliveryProductModel deliveryProductModel, int step)
        {
            _orderCoordinator.Step = _orderCoordinator.Step < step ? step : _orderCoordinator.Step;
            UpdateOrder();
            DeliveryProductEntity deliveryProductEntity = _mapper.Map<DeliveryProductEntity>(deliveryProductModel);
            deliveryProductEntity.OrderId = _orderCoordinator.Id;
            _deliveryProductRepository.Insert(deliveryProductEntity);
        }

        /// <summary>
        /// Removes a single delivery-product row by id; the coordinator's product list is not
        /// changed here.
        /// </summary>
        public void DeleteOrderProduct(int deliveryProductId)
        {
            _deliveryProductRepository.DeleteById(deliveryProductId);
        }

        private OrderEntity GetLastOrder()
        {
            return _orderRepository.GetLastOrder();
        }

        /// <summary>
        /// Inserts a new order row dated now at step one and copies its date, Id and step into the
        /// coordinator, which must already exist.
        /// </summary>
        private OrderEntity InitOrder()
        {
            OrderEntity orderEntity = new OrderEntity();
            orderEntity.Date = DateTime.Now;
            orderEntity.Step = (int)StepEnum.StepFirst;
            _orderRepository.Insert(orderEntity);
            _orderCoordinator.Date = orderEntity.Date;
            _orderCoordinator.Id = orderEntity.Id;
            _orderCoordinator.Step = orderEntity.Step;
            return orderEntity;
        }

        /// <summary>
        /// Empties all five local tables and drops the coordinator, so the next GetCurrentOrder
        /// starts a fresh order.
        /// </summary>
        public void DeleteOrder()
        {
            _orderRepository.DeleteAll();
            _deliveryProductRepository.DeleteAll();
            _productRepository.DeleteAll();
            _presentationRepository.DeleteAll();
            _comboItemRepository.DeleteAll();
            _orderCoordinator = null;
        }

        /// <summary>
        /// Returns the holidays from the order web service as a JSON string of the mapped models.
        /// </summary>
        public async Task<string> GetHoliday()
        {
            var responsebase = await _wsOrderRepositoty.GetHoliday();
            var result = _mapper.Map<List<HolidaysModel>>(responsebase);
            var resultJson = JsonConvert.SerializeObject(result);
            return resultJson;
        }

        /// <summary>
        /// Renumbers view ids the same way as UpdateOrderProducts, with the same gap after combos,
        /// but does not set OrderId on the rewritten rows.
        /// </summary>
        public void UpdateOrderProductsInView()
        {
            if (_orderCoordinator.Products != null && _orderCoordinator.Products.Count() > 0)
            {
                _deliveryProductRepository.DeleteAll();
                int count = 0;
                foreach (DeliveryProductModel deliveryProductModel in _orderCoordinator.Products)
                {
                    count++;
                    DeliveryProductEntity deliveryProduct = _mapper.Map<DeliveryProductEntity>(deliveryProductModel);
                    deliveryProduct.IdInView = count;
                    deliveryProductModel.IdInView = count;
                    _deliveryProductRepository.Insert(deliveryProduct);
                    count += deliveryProductModel.Product.QuantityProductsCombo;
                }
            }
        }

        /// <summary>
        /// Fetches delivery dates for the coordinator's products and, when a reply comes back,
        /// writes them into those products.
        /// </summary>
        public async Task<List<ProductWithDateResponseModel>> GetDatesProducts()
        {
            List<ProductWithDateResponseModel> response = null;
            try
            {
                response = await GetDeliveryDates();
                if (response != null)
                {
                    UpdateProductsDate(response);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }

        /// <summary>
        /// Builds one date request per coordinator product from the account codes, delivery type
        /// code, product type and presentation code. It sends the product's Id, not its view id, as
        /// IdInView. Delivery type and both accounts must be set on the coordinator.
        /// </summary>
        public async Task<List<ProductWithDateResponseModel>> GetDeliveryDates()
        {
            OrderCoordinator orderCoordinator = GetCurrentOrder();
            try
            {
                List<ProductForRequestDateModel> products = new List<ProductForRequestDateModel>();
                foreach (var product in orderCoordinator.Products)
                {
                    products.Add(new ProductForRequestDateModel
                    {
                        SoldToCode = orderCoordinator.AccountParent.Client,
                        ShipTo = orderCoordinator.Account.Client,
                        ProductCode = product.Presentation.codigo.ToString(),
                        Quantity = product.Quantity,
                        ShipCond = orderCoordinator.DeliveryType.Code,
                        IdInView = product.Id,
                        TypeOfProduct = product.ProductType
                    });
                }
                return await GetDeliveryDateV3Async(products);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles replies in IdInView order. Each reply's IdInView is parsed as an integer and
        /// matched to a coordinator product Id, so every reply must match a product. The parsed
        /// date is stored as ticks and is also saved as the product's initial date.
        /// </summary>
        private void UpdateProductsDate(List<ProductWithDateResponseModel> response)
        {
            response = response.OrderBy(x => x.IdInView).ToList();
            foreach (var productDateResponseModel in response)
            {
                DeliveryProductModel deliveryProduct = _orderCoordinator.Products.Where(x => x.Id == Int32.Parse(productDateResponseModel.IdInView)).FirstOrDefault();
                DateTime deliveryDate = DateHelper.ConvertStringDateToDateTime(productDateResponseModel.DeliveryDate);
                DeliveryDateModel deliveryDateModel = new DeliveryDateModel
                {
                    DeliveryDate = deliveryDate.Ticks,
                    PlantCode = productDateResponseModel.PlantCode,
                    Citytype = productDateResponseModel.CityType,
                    GrupoMaterial3 = productDateResponseModel.GrupoMaterial3,
                    IdGrupoMaterial3 = productDateResponseModel.IdGrupoMaterial3
                };

                deliveryProduct.DeliveryDate = deliveryDateModel;
                deliveryProduct.DeliveryDate.DeliveryDateInitial = deliveryProduct.DeliveryDate.DeliveryDate;
            }
        }

        /// <summary>
        /// Requests prices for every coordinator product using its current delivery date and plant,
        /// so GetDatesProducts must have filled DeliveryDate first. Each product is then given the
        /// price details of the first reply with the same IdInView. If there is no such reply, or
        /// the reply list is empty, the product gets an empty list.
        /// </summary>
        public async Task<List<ProductWithPriceResponseModel>> GetProductPrices()
        {
            try
            {
                List<ProductForRequestPriceModel> products = new List<ProductForRequestPriceModel>();
                OrderCoordinator orderCoordinator = GetCurrentOrder();
                foreach (var p in orderCoordinator.Products)
                {
                    products.Add(new ProductForRequestPriceModel
                    {
                        SoldToCode = orderCoordinator.AccountParent.Client,
                        ShipToCode = orderCoordinator.Account.Client,
                        ProductCode = p.Presentation.codigo.ToString(),
                        Quantity = p.Quantity,
                        ShipCond = orderCoordinator.DeliveryType.Code,
                        IdInView = p.IdInView,
                        UnloadType = orderCoordinator.UnloadType.Code,
                        NegotiationType = p.Presentation.tiponegociacion,
                        NegotiationId = p.Presentation.negociacion,
                        PayCondition = orderCoordinator.CreditType.Code,
                        PlantCode = p.DeliveryDate.PlantCode,
                        DeliveryDate = new DateTime(p.DeliveryDate.DeliveryDate)
                    });
                }
                var pricesResponse = await GetProductsWithPriceV3Async(products);

                foreach (var product in orderCoordinator.Products)
                {
                    product.ProductPrice = pricesResponse.Count > 0
                    ? pricesResponse.FindAll(xx => { return xx.IdInView == product.IdInView; }).FirstOrDefault()?.PriceResponseDet ?? new List<ProductPriceDataResponseModel>() : new List<ProductPriceDataResponseModel>();
                }
                return pricesResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Queries the promise origin for the request and returns the mapped reply.
        /// </summary>
        public async Task<PromiseOriginResponseModel> GetPromiseOrigin(PromiseOriginRequestModel request)
        {
            var requestDto = _mapper.Map<PromiseOriginRequestDTO>(request);
            var orderResponse = await _wsOrderRepositoty.GetPromiseOrigin(requestDto);
            var responseModel = _mapper.Map<PromiseOriginResponseModel>(orderResponse);
            return responseModel;
        }

        /// <summary>
        /// Fetches the available pay conditions from the order web service and maps them to models;
        /// GetCreditTypes builds on this list.
        /// </summary>
        public async Task<List<PayConditionModel>> GetPayConditionsAsync()
        {
            List<PayConditionDTO> pay1 = await _wsOrderRepositoty.GetPayConditionsAsync();
            List<PayConditionModel> pay2 = _mapper.Map<List<PayConditionModel>>(pay1);
            return pay2;
        }
    }
}
