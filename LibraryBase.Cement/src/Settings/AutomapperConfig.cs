/*
 * Registers AutoMapper maps that move data between the program's layers: persistence entities,
 * infrastructure DTOs, domain models and view models. The maps are split across four nested
 * Profile subclasses whose constructors only call CreateMap. Nothing is mapped until the profiles
 * are added to an AutoMapper configuration and a mapper built from it is used. Most pairs rely on
 * AutoMapper's matching of same-named properties, with ReverseMap supplying the opposite
 * direction. Explicit ForMember rules handle renamed members, nested objects reduced to codes or
 * ids, and dates turned into formatted text or parsed from it. AutoMapper resolves maps when the
 * configuration is built, so a map for a nested member's type may be declared anywhere in these
 * profiles.
 */
using AutoMapper;
using Domain.Base.Response.Alerts;
using Domain.Cemento.Request.OrderDetail;
using Domain.Cemento.Request.Payment;
using Domain.Cemento.Response.OrderDetail;
using Domain.Cemento.Response.Payment;
using Domain.Models;
using Domain.Models.ScoreExperience;
using Domain.Request;
using Domain.Request.AddressAutoManagement;
using Domain.Request.Complaints;
using Domain.Request.Favorite;
using Domain.Request.OrderDetail;
using Domain.Request.PromiseOrigin;
using Domain.Request.Schedule;
using Domain.Request.Schedule.AvailableSchedules;
using Domain.Request.Schedule.BlockSelectedHour;
using Domain.Request.Schedule.ConfirmSchedule;
using Domain.Response;
using Domain.Response.AddressAutoManagement;
using Domain.Response.AddressAutoManagement.CreateAddress;
using Domain.Response.Complaints;
using Domain.Response.MinimumOrder;
using Domain.Response.MinimumOrder.PromiseOrigin;
using Domain.Response.OrderDetail;
using Domain.Response.Schedule;
using Domain.Response.Schedule.AvailableSchedules;
using Domain.Response.Schedule.BlockSelectedHour;
using Domain.Response.Schedule.ConfirmSchedule;
using Infraestructure.Cemento.DTO.V3;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.AddressAutoManagement;
using Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress;
using LibraryBase.Cement.ViewModels;
using System;
using System.Linq;
using ComplaintDTO = Domain.Cemento.Request.Complaints.ComplaintMessageRequestModel;
using DTOVehicleGroupingResponse = Domain.Response.MinimumOrder.VehicleGroupingResponseModel;
using EntityModelAccount = Domain.Cemento.Models.AccountModel;
using EntityModelProduct = Domain.Cemento.Models.ProductModel;
using EntityPresentation = Domain.Cemento.Models.PresentationModel;
using EntityPresentationWithQuantityModel = Domain.Cemento.Models.PresentationWithQuantityModel;
using ModelAccountDTO = Infraestructure.Cemento.DTO.V3.AccountDTO;
using ModelHolidaysDTO = Infraestructure.DTO.Response.GetOrder.HolidaysDTO;
using ModelHolidaysModel = Domain.Response.HolidaysModel;
using ModelPaynConditionDTO = Infraestructure.Cemento.DTO.PayConditionDTO;
using ModelPaynConditionModel = Domain.Cemento.Models.PayConditionModel;
using ModelSearchOrderDTO = Infraestructure.Cemento.DTO.SearchOrderDTO;
using ModelSearchOrderModel = Domain.Cemento.Models.SearchOrderModel;
using OrderCoordinator = Domain.Cemento.Coordinator.OrderCoordinator;
using ViewModelAccount = LibraryShared.Cement.ViewModels.Domain.ProjectViewModel;

namespace LibraryBase.Cement.Settings
{
    /// <summary>
    /// Serves only as a container for the nested profiles. It holds no state and its constructor
    /// does nothing, so each profile is used through its own type, for example
    /// AutomapperConfig.DtoModelProfile.
    /// </summary>
    public class AutomapperConfig
    {
        public AutomapperConfig()
        {
        }

        /// <summary>
        /// Pairs the account persistence entity with the account DTO as two separate maps, so each
        /// direction can carry its own member rules.
        /// </summary>
        public class DtoEntityProfile : Profile
        {
            public DtoEntityProfile()
            {
                CreateMap<Infraestructure.Cemento.Entities.AccountEntity, ModelAccountDTO>();
                // LastSync is ignored when a DTO becomes an entity, so this map never writes that
                // member from DTO data. A new entity keeps the member's default, and mapping onto
                // an existing entity keeps the value already there; the entity-to-DTO map above
                // has no such rule.
                CreateMap<ModelAccountDTO, Infraestructure.Cemento.Entities.AccountEntity>().ForMember(dest => dest.LastSync, opt => opt.Ignore());
            }
        }

        /// <summary>
        /// Pairs domain models with persistence entities. Simple records round-trip by name, while
        /// the order and delivery-product maps flatten nested domain objects into the codes and ids
        /// that the entities store.
        /// </summary>
        public class EntityModelProfile : Profile
        {
            public EntityModelProfile()
            {
                // Account, product, presentation and combo item map by same-named properties in
                // both directions. A destination member whose name has no counterpart on the
                // source is left unset.
                CreateMap<Infraestructure.Cemento.Entities.AccountEntity, EntityModelAccount>()
                    .ReverseMap();
                CreateMap<EntityModelProduct, Infraestructure.Cemento.Entities.ProductEntity>()
                    .ReverseMap();

                CreateMap<EntityPresentation, Infraestructure.Cemento.Entities.PresentationEntity>()
                    .ReverseMap();

                CreateMap<Domain.Models.ComboItemModel, Infraestructure.Entities.ComboItemEntity>()
                    .ReverseMap();

                // An order holds related objects as nested models, while the entity holds only
                // their keys. AccountParent.Client becomes AccountParentCode, Account.Client
                // becomes AccountCode, DeliveryType.Code and CreditType.Code become the type
                // codes, and UnloadType.Id becomes UnloadTypeId. Expression-based MapFrom gives
                // the default value instead of throwing when a nested object such as Account is
                // null. The entity member is spelled DeliverytDate, so it needs its explicit
                // pairing with DeliveryDate. ReverseMap adds entity-to-coordinator, where
                // AutoMapper reverses these plain property paths into the nested objects.
                CreateMap<OrderCoordinator, Infraestructure.Cemento.Entities.OrderEntity>()
                    .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
                    .ForMember(dest => dest.AccountParentCode, opts => opts.MapFrom(src => src.AccountParent.Client))
                    .ForMember(dest => dest.AccountCode, opts => opts.MapFrom(src => src.Account.Client))
                    .ForMember(dest => dest.DeliveryTypeCode, opts => opts.MapFrom(src => src.DeliveryType.Code))
                    .ForMember(dest => dest.CreditTypeCode, opts => opts.MapFrom(src => src.CreditType.Code))
                    .ForMember(dest => dest.UnloadTypeId, opts => opts.MapFrom(src => src.UnloadType.Id))
                    .ForMember(dest => dest.DeliverytDate, opts => opts.MapFrom(src => src.DeliveryDate))
                    .ForMember(dest => dest.Date, opts => opts.MapFrom(src => src.Date))
                    .ForMember(dest => dest.Step, opts => opts.MapFrom(src => src.Step))
                    .ReverseMap();

                // A delivery line keeps its product, presentation and delivery date as nested
                // objects, but the entity receives only Product.Id, Presentation.Id and
                // DeliveryDate.Id, as ProductId, PresentationId and DeliveryDateId. The remaining
                // members keep their names and are listed explicitly alongside them.
                CreateMap<Domain.Cemento.Models.DeliveryProductModel, Infraestructure.Cemento.Entities.DeliveryProductEntity>()
                    .ForMember(dest => dest.Id, opts => opts.MapFrom(src => src.Id))
                    .ForMember(dest => dest.ProductType, opts => opts.MapFrom(src => src.ProductType))
                    .ForMember(dest => dest.NegociationType, opts => opts.MapFrom(src => src.NegociationType))
                    .ForMember(dest => dest.ProductId, opts => opts.MapFrom(src => src.Product.Id))
                    .ForMember(dest => dest.PresentationId, opts => opts.MapFrom(src => src.Presentation.Id))
                    .ForMember(dest => dest.Quantity, opts => opts.MapFrom(src => src.Quantity))
                    .ForMember(dest => dest.BonusQuantity, opts => opts.MapFrom(src => src.BonusQuantity))
                    .ForMember(dest => dest.DeliveryDateId, opts => opts.MapFrom(src => src.DeliveryDate.Id))
                    .ForMember(dest => dest.UnloadType, opts => opts.MapFrom(src => src.UnloadType))
                    .ForMember(dest => dest.CityType, opts => opts.MapFrom(src => src.CityType))
                    .ForMember(dest => dest.Position, opts => opts.MapFrom(src => src.Position))
                    .ReverseMap();
            }
        }

        /// <summary>
        /// Pairs infrastructure DTOs with domain models. Most pairs are name-for-name with
        /// ReverseMap. Extra rules appear on the search-order, product-request, promise-price,
        /// GPS-tracking and schedule maps.
        /// </summary>
        public class DtoModelProfile : Profile
        {
            public DtoModelProfile()
            {
                // AccountProductDTO feeds the same domain product model that EntityModelProfile
                // pairs with ProductEntity, so a product can pass from this DTO to the entity
                // through the domain model.
                CreateMap<Infraestructure.DTO.AccountProductDTO, EntityModelProduct>()
                    .ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.V3.PresentationDTO, EntityPresentation>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.PresentationWithQuantityDTO, EntityPresentationWithQuantityModel>()
                    .ReverseMap();
                CreateMap<ModelAccountDTO, EntityModelAccount>()
                    .ReverseMap();
                CreateMap<ModelHolidaysDTO, ModelHolidaysModel>().ReverseMap();
                CreateMap<ModelPaynConditionDTO, ModelPaynConditionModel>().ReverseMap();
                // Search filters map by name in each direction except StartDate and FinalDate,
                // which both maps ignore. The dates are therefore never carried between the DTO
                // and the model and must be set on the destination some other way.
                CreateMap<ModelSearchOrderDTO, ModelSearchOrderModel>().ForMember(x => x.FinalDate, opts => opts.Ignore()).ForMember(x => x.StartDate, opts => opts.Ignore());
                CreateMap<ModelSearchOrderModel, ModelSearchOrderDTO>().ForMember(x => x.FinalDate, opts => opts.Ignore()).ForMember(x => x.StartDate, opts => opts.Ignore());

                // Builds a product request from a delivery line in one direction only, since there
                // is no ReverseMap. The lower-case presentation fields (descripcion, unidadMedida,
                // multiplo, negociacion, cantidadnegociacion) move into differently named members,
                // and codigo is turned into text with ToString. NegociationType fills both
                // Category and NegotiationType, ProductType fills CementType, and the plant code
                // comes from the nested delivery date.
                CreateMap<Domain.Cemento.Models.DeliveryProductModel, Infraestructure.Cemento.DTO.Request.ProductRequestDTO>()
                    .ForMember(dest => dest.Category, opts => opts.MapFrom(src => src.NegociationType))
                    .ForMember(dest => dest.CementType, opts => opts.MapFrom(src => src.ProductType))
                    .ForMember(dest => dest.CityType, opts => opts.MapFrom(src => src.CityType))
                    .ForMember(dest => dest.DeliveryDate, opts => opts.MapFrom(src => Common.Base.Helper.DateHelper.ConvertMillisecondsToSeconds(src.DeliveryDate.DeliveryDate)))
                    .ForMember(dest => dest.Description, opts => opts.MapFrom(src => src.Presentation.descripcion))
                    .ForMember(dest => dest.MeasureUnit, opts => opts.MapFrom(src => src.Presentation.unidadMedida))
                    .ForMember(dest => dest.Multiple, opts => opts.MapFrom(src => src.Presentation.multiplo))
                    .ForMember(dest => dest.Negotiation, opts => opts.MapFrom(src => src.Presentation.negociacion))
                    .ForMember(dest => dest.NegotiationAmount, opts => opts.MapFrom(src => src.Presentation.cantidadnegociacion))
                    .ForMember(dest => dest.NegotiationType, opts => opts.MapFrom(src => src.NegociationType))
                    .ForMember(dest => dest.PlantCode, opts => opts.MapFrom(src => src.DeliveryDate.PlantCode))
                    .ForMember(dest => dest.PresentationCode, opts => opts.MapFrom(src => src.Presentation.codigo.ToString()))
                    .ForMember(dest => dest.ProductName, opts => opts.MapFrom(src => src.Product.nombre))
                    .ForMember(dest => dest.Quantity, opts => opts.MapFrom(src => src.Quantity))
                    .ForMember(dest => dest.UnloadType, opts => opts.MapFrom(src => src.UnloadType));

                // Novelty-alert and general-alert request and response shapes, including their
                // product and message items, map by name in both directions. Nested lists use the
                // item maps declared beside them.
                CreateMap<Infraestructure.Cemento.DTO.Response.NoveltyAlerts.ProductAlertsDTO, Domain.Cemento.Response.NoveltyAlerts.ProductAlertsModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.NoveltyAlerts.AlertMessageDTO, Domain.Cemento.Response.NoveltyAlerts.AlertMessageModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.NoveltyAlerts.NoveltyAlertsResponseDTO, Domain.Cemento.Response.NoveltyAlerts.NoveltyAlertsResponseModel>().ReverseMap();
                CreateMap<Infraestructure.Base.DTO.Response.Alerts.GeneralAlertsResponseDTO, Domain.Base.Response.Alerts.GeneralAlertsResponseModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.NoveltyAlerts.NoveltyAlertsProductsRequestDTO, Domain.Cemento.Request.NoveltyAlerts.NoveltyAlertsProductsRequest>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.NoveltyAlerts.NoveltyAlertsRequestDTO, Domain.Cemento.Request.NoveltyAlerts.NoveltyAlertsRequestModel>().ReverseMap();

                // Combo items also map to ComboItemEntity in EntityModelProfile, so the domain
                // ComboItemModel sits between this DTO and the entity.
                CreateMap<Infraestructure.Cemento.DTO.V3.ComboItemDTO, Domain.Models.ComboItemModel>().ReverseMap();

                // Date and price lookups for products, and the get-orders request: each request
                // and response DTO pairs with its domain counterpart by property name.
                CreateMap<Infraestructure.Cemento.DTO.Request.ProductForRequestDateDTO, Domain.Cemento.Models.ProductForRequestDateModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.ProductWithDateResponseDTO, Domain.Cemento.ProductWithDateResponseModel>()
                    .ReverseMap();

                CreateMap<Infraestructure.Cemento.DTO.Request.ProductForRequestPriceDTO, Domain.Cemento.Models.ProductForRequestPriceModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.ProductWithPriceResponseDTO, Domain.Cemento.ProductWithPriceResponseModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.ProductPriceDataResponseDTO, Domain.Cemento.ProductPriceDataResponseModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.GetOrdersRequestDTO, Domain.Cemento.GetOrdersRequestModel>()
                    .ReverseMap();

                // Order locking, promise-and-price responses and the promise-origin request with
                // its header and detail map by name in both directions.
                CreateMap<Infraestructure.DTO.Response.LockOrderResponseDTO, Domain.Response.LockOrderResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.LockOrderRequestDTO, Domain.Request.LockOrderRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.PromiseAndPricesResponseDTO, Domain.Response.PromiseAndPricesResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin.PromiseOriginRequestDTO, Domain.Request.PromiseOrigin.PromiseOriginRequestModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin.PromiseOriginHeaderDTO, Domain.Request.PromiseOrigin.PromiseOriginHeaderModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin.PromiseOriginDetailDTO, Domain.Request.PromiseOrigin.PromiseOriginDetailModel>()
                    .ReverseMap();
                // Incoming header data maps by name only, with no format rule. The opposite
                // direction, declared next, is a separate map rather than a ReverseMap.
                CreateMap<Infraestructure.DTO.Response.HeaderPromisePricesDTO, Domain.Response.HeaderPromisePricesModel>();

                // Going out, OrderDate and DeliveryPreferenceDate are written as text with the
                // custom format yyyyMMdd. That format gives a four-digit year followed by a
                // zero-padded month and day with no separators, so month 1 and day 9 appear as 01
                // and 09.
                CreateMap<Domain.Response.HeaderPromisePricesModel, Infraestructure.DTO.Response.HeaderPromisePricesDTO>()
                    .ForMember(dest => dest.OrderDate, opts => opts.MapFrom(src => src.OrderDate.ToString("yyyyMMdd")))
                    .ForMember(dest => dest.DeliveryPreferenceDate, opts => opts.MapFrom(src => src.DeliveryPreferenceDate.ToString("yyyyMMdd")));

                // Position prices follow the same arrangement as the header: name-matched inbound,
                // and outbound with DeliveryDate formatted as yyyyMMdd text.
                CreateMap<Infraestructure.DTO.Response.PositionPromisePricesDTO, Domain.Response.PositionPromisePricesModel>();

                CreateMap<Domain.Response.PositionPromisePricesModel, Infraestructure.DTO.Response.PositionPromisePricesDTO>()
                    .ForMember(dest => dest.DeliveryDate, opts => opts.MapFrom(src => src.DeliveryDate.ToString("yyyyMMdd")));

                // Price details and the request shapes for promises and prices map by name both
                // ways.
                CreateMap<Infraestructure.DTO.Response.PriceDetailDTO, Domain.Response.PriceDetailModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Request.PromiseAndPricesRequestDTO, Domain.Request.PromiseAndPricesRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.PromiseAndPriceDetailsRequestDTO, Domain.Request.PromiseAndPriceDetailsRequestModel>()
                    .ReverseMap();
                // Modify, cancel and order-information shapes, including the order detail header
                // and line items, map by name in both directions.
                CreateMap<Infraestructure.DTO.Response.ModifyOrderResponseDTO, Domain.Response.ModifyOrderResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.DetailModifyOrderDTO, Domain.Response.DetailModifyOrderModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.CancelOrderRequestDTO, Domain.Request.CancelOrderRequestModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.InfoOrderResponseDTO, Domain.Response.InfoOrderResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.GetInfoOrderRequestDTO, Domain.Request.GetInfoOrderRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.GetOrderDetailResponseDTO, Domain.Response.GetOrderDetailResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.HeaderOrderDetailDTO, Domain.Response.HeaderOrderDetailModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.OrderDetailDTO, Domain.Response.OrderDetailModel>().ReverseMap();

                // Trip data for an order and the products on each trip pair by name.
                // TripOrderModel is also the source of the tracking view model in
                // ModelViewModelProfile.
                CreateMap<Infraestructure.Cemento.DTO.Response.OrderDetail.TripOrderDTO, Domain.Cemento.Response.OrderDetail.TripOrderModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.OrderDetail.TripProductOrderDTO, Domain.Cemento.Response.OrderDetail.TripProductOrderModel>().ReverseMap();

                // Tracking, order-detail request and product-cancel shapes map by name.
                CreateMap<Infraestructure.DTO.Response.OrderDetailTrakingDTO, Domain.Response.OrderDetailTrakingModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.GetGetOrderDetailRequestDTO, Domain.Request.GetOrderDetailRequestModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.OrderDetail.TrackingByProductDTO, Domain.Response.OrderDetail.TrackingByProductModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Request.CancelProductDetailRequestDTO, Domain.Request.CancelProductDetailRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.CancelProductRequestDTO, Domain.Request.CancelProductRequestModel>().ReverseMap();

                // The first ReverseMap switches the expression to the model-to-DTO direction, so
                // the ForMember calls after it target DTO members. StartDate, FinalDate,
                // VehiclePlate and Operator fill dtmFechaInicial, dtmFechaFinal, Placa and
                // Operador. The last ReverseMap turns back to DTO-to-model, and AutoMapper
                // reverses these plain property pairings so the renamed members line up in that
                // direction too.
                CreateMap<Infraestructure.DTO.Request.OrderDetail.ConsultTramaRequestDTO, Domain.Request.OrderDetail.OrderDetailGpsRequestModel>()
                    .ReverseMap()
                    .ForMember(dest => dest.dtmFechaInicial, opts => opts.MapFrom(src => src.StartDate))
                    .ForMember(dest => dest.dtmFechaFinal, opts => opts.MapFrom(src => src.FinalDate))
                    .ForMember(dest => dest.Placa, opts => opts.MapFrom(src => src.VehiclePlate))
                    .ForMember(dest => dest.Operador, opts => opts.MapFrom(src => src.Operator))
                    .ReverseMap();
                // Referral request and response shapes map by name.
                CreateMap<Infraestructure.Cemento.DTO.Request.OrderDetail.GetReferalRequestDTO, Domain.Cemento.Request.OrderDetail.GetReferalRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.OrderDetail.GetReferalResponseDTO, Domain.Cemento.Response.OrderDetail.GetReferalResponseModel>().ReverseMap();

                // The nested location, site and mixer types are paired here so the contract map
                // below can convert its members of those types. The ForMember lines restate
                // same-named pairs.
                CreateMap<Infraestructure.DTO.Response.OrderDetail.ConsultGPSContract.UbicacionContract, Domain.Response.OrderDetail.ConsultGPSResponseModel.UbicacionContractModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.OrderDetail.ConsultGPSContract.UbicacionObra, Domain.Response.OrderDetail.ConsultGPSResponseModel.UbicacionObraModel>()
                    .ForMember(dest => dest.NombreObra, opts => opts.MapFrom(src => src.NombreObra))
                    .ForMember(dest => dest.Ubicacion, opts => opts.MapFrom(src => src.Ubicacion))
                    .ReverseMap();

                CreateMap<Infraestructure.DTO.Response.OrderDetail.ConsultGPSContract.UbicacionMixer, Domain.Response.OrderDetail.ConsultGPSResponseModel.UbicacionMixerModel>()
                    .ForMember(dest => dest.Fecha, opts => opts.MapFrom(src => src.Fecha))
                    .ForMember(dest => dest.Placa, opts => opts.MapFrom(src => src.Placa))
                    .ForMember(dest => dest.Ubicacion, opts => opts.MapFrom(src => src.Ubicacion)).ReverseMap();
                // TiempoEstimado, GPSMixer and GPSObra keep their names. AutoMapper converts the
                // two GPS members with whichever map above matches their types.
                CreateMap<Infraestructure.DTO.Response.OrderDetail.ConsultGPSContract, Domain.Response.OrderDetail.ConsultGPSResponseModel>()
                    .ForMember(dest => dest.TiempoEstimado, opts => opts.MapFrom(src => src.TiempoEstimado))
                    .ForMember(dest => dest.GPSMixer, opts => opts.MapFrom(src => src.GPSMixer))
                    .ForMember(dest => dest.GPSObra, opts => opts.MapFrom(src => src.GPSObra))
                    .ReverseMap();

                // Purse and advance requests are declared DTO to model, and their responses model
                // to DTO. ReverseMap makes both directions available in each case.
                CreateMap<Infraestructure.Cemento.DTO.Request.Financial.ConsultPurseRequestDTO, Domain.Cemento.ConsultPurseRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.Financial.ConsultAdvanceRequestDTO, Domain.Cemento.ConsultAdvanceRequestModel>().ReverseMap();

                CreateMap<Domain.Cemento.ConsultPurseResponseModel, Infraestructure.Cemento.DTO.Response.Financial.ConsultPurseResponseDTO>().ReverseMap();
                CreateMap<Domain.Cemento.ConsultAdvanceResponseModel, Infraestructure.Cemento.DTO.Response.Financial.ConsultAdvanceResponseDTO>().ReverseMap();

                // Payment history, payment and PSE payment request and response shapes map by name
                // in both directions.
                CreateMap<PaymentHistoryModel, Infraestructure.Cemento.DTO.Response.Payment.PaymentHistoryDTO>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.Payment.PaymentHistoryResponseDTO, PaymentHistoryResponseModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.Payment.PaymentResponseDTO, PaymentResponseModel>().ReverseMap();

                CreateMap<Infraestructure.Cemento.DTO.Request.Payment.PaymentHistoryRequestDTO, PaymentHistoryRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.Payment.PaymentRequestDTO, PaymentRequestModel>().ReverseMap();

                // Order creation request, detail and response shapes map by name both ways.
                CreateMap<Infraestructure.Cemento.DTO.Request.AddOrderRequestDTO, Domain.Cemento.Request.AddOrderRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.AddOrderDetailRequestDTO, Domain.Cemento.Request.AddOrderDetailRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.AddOrderResponseDTO, Domain.Cemento.Response.AddOrderResponseModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.AddOrderResponseDTO, Domain.Cemento.Response.AddOrderResponseModel>().ReverseMap();

                // ComplaintDTO is an alias for the domain ComplaintMessageRequestModel, so this
                // pairs the infrastructure complaint DTO with a domain request model.
                CreateMap<Infraestructure.Cemento.DTO.Request.Complaint.ComplaintMessageRequestDTO, ComplaintDTO>().ReverseMap();

                CreateMap<Infraestructure.Cemento.DTO.Response.Payment.PaymentPseResponseDTO, PaymentPseResponseModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Request.Payment.PaymentPseRequestDTO, PaymentPseRequestModel>().ReverseMap();

                // Favorite orders with their products, and the favorite search request, map by
                // name.
                CreateMap<Infraestructure.DTO.Orders.FavoriteOrderExternalDTO, Domain.Models.Orders.FavoriteOrderExternalModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Orders.FavoriteOrderProductExternalDTO, Domain.Models.Orders.FavoriteOrderProductExternalModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Request.Favorite.FindFavoriteRequestDTO, FindFavoriteRequestModel>().ReverseMap();

                // Department, zone and city lists, address requests and responses, address
                // creation and its listeners map by name. The listener types resolve through the
                // imported namespaces, so they carry no prefix.
                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.DepartmentResponseDTO, DepartmentResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.ZoneResponseDTO, ZoneResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.CitiesResponseDTO, CitiesResponseModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Request.AddressAutoManagement.RequestAddressAutoManagementRequestDTO, RequestAddressAutoManagementRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.AddressAutoManagement.AddressRequestDTO, AddressRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.AddressResponseDTO, AddressResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.AddressAutoManagement.CreateAddressRequestDTO, CreateAddressRequestModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress.AddressCreationResponseDTO, AddressCreationResponseModel>().ReverseMap();
                CreateMap<AddressCreationListenersDTO, AddressCreationListenersModel>().ReverseMap();
                CreateMap<AddressCreationListenerDTO, AddressCreationListenerModel>().ReverseMap();

                // Geocoding results map level by level, from response to result to geometry to
                // location, so each nested level needs its own pair. GeoCodeLocationDTO pairs with
                // the differently named LocationModel.
                CreateMap<Infraestructure.DTO.Response.AddressAutoManagement.LocatiosResponseDTO, LocatiosResponseModel>().ReverseMap();
                CreateMap<GeoCodeGoogleResponseDTO, GeoCodeGoogleResponseModel>().ReverseMap();
                CreateMap<GeoCodeResultResponseDTO, GeoCodeResultResponseModel>().ReverseMap();
                CreateMap<GeoCodeGeometryResponseDTO, GeoCodeGeometryResponseModel>().ReverseMap();
                CreateMap<GeoCodeLocationDTO, LocationModel>().ReverseMap();


                // The score request DTO maps to the cement experience score model by name.
                CreateMap<Infraestructure.DTO.Request.ScoreExperience.ScoreRequestDTO, ScoreExperienceCementoModel>().ReverseMap();

                // Promise-origin responses with their header, detail and quantity parts, and
                // vehicle grouping with its products and vehicles, map by name.
                // DTOVehicleGroupingResponse is an alias for the domain
                // VehicleGroupingResponseModel, which the view-model profile maps onward.
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin.PromiseOriginResponseDTO, PromiseOriginResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin.PromiseOriginResponseHeaderDTO, PromiseOriginHeaderResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin.PromiseOriginResponseDetailDTO, PromiseOriginDetailResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin.PromiseOriginResponseQuantityDTO, PromiseOriginQuantityResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping.VehicleGroupingResponseDTO, DTOVehicleGroupingResponse>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping.VehicleGroupingProductResponseDTO, VehicleGroupingProductResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping.VehicleGroupingVehicleResponseDTO, VehicleGroupingVehicleResponseModel>().ReverseMap();

                // Complaint history requests, filters and responses, reasons, subjects and
                // confirmations map by name.
                CreateMap<Infraestructure.DTO.Request.Complaint.ComplaintsHistoryRequestDTO, ComplaintsHistoryRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.Complaint.ComplaintsHistoryFilterDTO, ComplaintsHistoryFilterModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Complaints.ComplaintHistoryResponseDTO, ComplaintHistoryResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Complaints.ComplaintReasonDTO, ComplaintReasonModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Complaints.ComplaintSubjectResponseDTO, ComplaintSubjectResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.Complaint.ConfirmComplaintRequestDTO, ConfirmComplaintRequestModel>().ReverseMap();

                // Transport information for a schedule, with its vehicle and driver parts, maps by
                // name.
                CreateMap<Infraestructure.DTO.Request.Schedule.TransportInfoRequestDTO, TransportInfoRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.TransportInfoResponseDTO, TransportInfoResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.VehicleInfoDTO, VehicleInfoModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.DriverInfoDTO, DriverInfoModel>().ReverseMap();

                // Active schedules and their products map by name in both directions.
                CreateMap<Infraestructure.DTO.Request.Schedule.ActiveScheduleRequestDTO, ActiveScheduleRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.ActiveSchedules.ActiveSchedulesResponseDTO, Domain.Response.Schedule.ActiveSchedules.ActiveSchedulesResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.ActiveSchedules.ProductResponseDTO, Domain.Response.Schedule.ActiveSchedules.ProductResponseModel>().ReverseMap();

                // The consultation date leaves the model as text in yyyy-MM-dd form, with dashes,
                // unlike the compact form used for promise prices. ReverseMap adds DTO-to-model.
                // The formatting expression is not a property path, so it has no reverse, and that
                // direction uses name matching.
                CreateMap<AvailableScheduleRequestModel, Infraestructure.DTO.Request.Schedule.AvailableSchedules.AvailableScheduleRequestDTO>()
                    .ForMember(dest => dest.ConsultationDate, src => src.MapFrom(m => m.ConsultationDate.ToString("yyyy-MM-dd")))
                    .ReverseMap();
                // Requested products, availability responses and their segments map by name.
                CreateMap<Infraestructure.DTO.Request.Schedule.AvailableSchedules.ProductAvailableDTO, ProductAvailableModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.Schedule.AvailableSchedules.AvailableScheduleResponseDTO, AvailableScheduleResponseModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.AvailableSchedules.AvailabilitySegmentDTO, AvailabilitySegmentModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.Schedule.AvailableSchedules.AvailabilitySegmentDTO, AvailabilitySegmentModel>().ReverseMap();

                // Checking an hour before booking: the request, its products, the segment
                // schedules and the response map by name.
                CreateMap<Infraestructure.DTO.Request.Schedule.BlockSelectedHour.CheckHourSchedulingRequestDTO, CheckHourSchedulingRequestModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Request.Schedule.BlockSelectedHour.ProductCheckHourDTO, ProductCheckHourModel>().ReverseMap();

                CreateMap<Infraestructure.DTO.Response.Schedule.AvailableSchedules.AvailabilitySegmentScheduleDTO, AvailabilitySegmentScheduleModel>().ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.BlockSelectedHour.CheckHourScheduleResponseDTO, CheckHourScheduleResponseModel>().ReverseMap();

                // Confirming a schedule sends DeliveryDate as yyyy-MM-dd text, like the
                // availability request. The reverse direction falls back to name matching.
                CreateMap<ConfirmScheduleRequestModel, Infraestructure.DTO.Request.Schedule.ConfirmSchedule.ConfirmScheduleRequestDTO >()
                    .ForMember(dest => dest.DeliveryDate, src => src.MapFrom(m => m.DeliveryDate.ToString("yyyy-MM-dd")))
                    .ReverseMap();
                CreateMap<Infraestructure.DTO.Request.Schedule.ConfirmSchedule.ProductPresentationRequestDTO, ProductPresentationRequestModel>()
                    .ReverseMap();
                CreateMap<Infraestructure.DTO.Response.Schedule.ConfirmSchedule.ConfirmScheduleResponseDTO, ConfirmScheduleResponseModel>().ReverseMap();

                // Invoice request and response shapes map by name. The response model is turned
                // into the invoice list item in the view-model profile.
                CreateMap<Infraestructure.Cemento.DTO.Request.Payment.InvoiceRequestDTO, Domain.Cemento.Request.Payment.InvoiceRequestModel>().ReverseMap();
                CreateMap<Infraestructure.Cemento.DTO.Response.Payment.InvoiceResponseDTO, Domain.Cemento.Response.Payment.InvoiceResponseModel>().ReverseMap();
            }
        }

        /// <summary>
        /// Turns domain models into the view models used by the pages, and back through ReverseMap.
        /// Several maps hand the whole source object to one view-model member, which AutoMapper
        /// then fills with the map configured for that member's type.
        /// </summary>
        public class ModelViewModelProfile : Profile
        {
            public ModelViewModelProfile()
            {
                // Order is filled from the entire OrderDetailModel rather than from one of its
                // members, so the view model gets a nested object built by whatever map exists for
                // Order's type.
                CreateMap<Domain.Response.OrderDetailModel, LibraryShared.Cement.ViewModels.Domain.OrderDetailViewModel>()
                    .ForMember(dest => dest.Order, src => src.MapFrom(od => od))
                    .ReverseMap();
                // The enum value itself becomes ContactTime, wrapping a plain TimeToContact in a
                // view model.
                CreateMap<Common.Cemento.Enum.TimeToContact, LibraryShared.Cement.ViewModels.Domain.TimeToContactViewModel>()
                    .ForMember(dest => dest.ContactTime, src => src.MapFrom(m => m))
                    .ReverseMap();
                // DateGrouping receives the whole grouping response, nesting the response data
                // inside that member.
                CreateMap<DTOVehicleGroupingResponse, LibraryOrder.Cement.ViewModels.Pages.MinOrder.VehicleGroupingResponseViewModel>()
                    .ForMember(dest => dest.DateGrouping, src => src.MapFrom(m => m))
                    .ReverseMap();
                // ProductModel takes the whole trip, so the tracking view model wraps a
                // TripOrderModel in one member.
                CreateMap<TripOrderModel, VeldaNix.Cement.ViewModels.TrackingByProductViewModel>()
                    .ForMember(dest => dest.ProductModel, src => src.MapFrom(m => m))
                    .ReverseMap();
                // Each listed member of the product line is paired with the view-model member of
                // the same name.
                CreateMap<VehicleGroupingProductResponseModel, LibraryOrder.Cement.ViewModels.Pages.MinOrder.VehicleGroupingProductResponseViewModel>()
                    .ForMember(dest => dest.ProductCode, src => src.MapFrom(m => m.ProductCode))
                    .ForMember(dest => dest.ProductName, src => src.MapFrom(m => m.ProductName))
                    .ForMember(dest => dest.OrderDate, src => src.MapFrom(m => m.OrderDate))
                    .ForMember(dest => dest.Quantity, src => src.MapFrom(m => m.Quantity))
                    .ForMember(dest => dest.ProductType, src => src.MapFrom(m => m.ProductType))
                    .ForMember(dest => dest.Presentation, src => src.MapFrom(m => m.Presentation))
                    .ForMember(dest => dest.Description, src => src.MapFrom(m => m.Description))
                    .ForMember(dest => dest.Weight, src => src.MapFrom(m => m.Weight))
                    .ForMember(dest => dest.GrossWeight, src => src.MapFrom(m => m.GrossWeight))
                    .ForMember(dest => dest.Multiple, src => src.MapFrom(m => m.Multiple))
                    .ReverseMap();
                // VehicleGrouping takes the whole vehicle model, nesting it in the view model.
                CreateMap<VehicleGroupingVehicleResponseModel, LibraryOrder.Cement.ViewModels.Pages.MinOrder.VehicleGroupingVehicleResponseViewModel>()
                    .ForMember(dest => dest.VehicleGrouping, src => src.MapFrom(m => m))
                    .ReverseMap();

                // Mapping an account to the project view model renames several members. NIT
                // becomes Nit, AddresOne becomes Address_1, Municipality becomes State, ParentCode
                // becomes Parent, PayCondCode becomes PayConditionCode, OCREQ becomes Ocreq and
                // ClientTypeDescription becomes CTETypeDescription. The opposite direction is
                // declared by hand just below rather than with ReverseMap, so a member added here
                // needs its mirror added there.
                CreateMap<EntityModelAccount, ViewModelAccount>()
                    .ForMember(dest => dest.Nit, src => src.MapFrom(m => m.NIT))
                    .ForMember(dest => dest.Client, src => src.MapFrom(m => m.Client))
                    .ForMember(dest => dest.Address_1, src => src.MapFrom(m => m.AddresOne))
                    .ForMember(dest => dest.IsFavorite, src => src.MapFrom(m => m.IsFavorite))
                    .ForMember(dest => dest.NitSF, src => src.MapFrom(m => m.NITSF))
                    .ForMember(dest => dest.NitSD, src => src.MapFrom(m => m.NITSD))
                    .ForMember(dest => dest.Name, src => src.MapFrom(m => m.Name))
                    .ForMember(dest => dest.State, src => src.MapFrom(m => m.Municipality))
                    .ForMember(dest => dest.Parent, src => src.MapFrom(m => m.ParentCode))
                    .ForMember(dest => dest.DeliveryType, src => src.MapFrom(m => m.DeliveryType))
                    .ForMember(dest => dest.PayConditionCode, src => src.MapFrom(m => m.PayCondCode))
                    .ForMember(dest => dest.Ocreq, src => src.MapFrom(m => m.OCREQ))
                    .ForMember(dest => dest.CTETypeDescription, src => src.MapFrom(m => m.ClientTypeDescription))
                    ;
                // Pairs the same members as the map above in reverse. If the two lists drift
                // apart, a round trip loses any renamed field that only one of them covers.
                CreateMap<ViewModelAccount, EntityModelAccount>()
                    .ForMember(dest => dest.NIT, src => src.MapFrom(m => m.Nit))
                    .ForMember(dest => dest.Client, src => src.MapFrom(m => m.Client))
                    .ForMember(dest => dest.AddresOne, src => src.MapFrom(m => m.Address_1))
                    .ForMember(dest => dest.IsFavorite, src => src.MapFrom(m => m.IsFavorite))
                    .ForMember(dest => dest.NITSF, src => src.MapFrom(m => m.NitSF))
                    .ForMember(dest => dest.NITSD, src => src.MapFrom(m => m.NitSD))
                    .ForMember(dest => dest.Name, src => src.MapFrom(m => m.Name))
                    .ForMember(dest => dest.Municipality, src => src.MapFrom(m => m.State))
                    .ForMember(dest => dest.ParentCode, src => src.MapFrom(m => m.Parent))
                    .ForMember(dest => dest.DeliveryType, src => src.MapFrom(m => m.DeliveryType))
                    .ForMember(dest => dest.PayCondCode, src => src.MapFrom(m => m.PayConditionCode))
                    .ForMember(dest => dest.OCREQ, src => src.MapFrom(m => m.Ocreq))
                    .ForMember(dest => dest.ClientTypeDescription, src => src.MapFrom(m => m.CTETypeDescription))
                    ;

                // Accounts also map by name to the cement account view model, separately from the
                // project view model above.
                CreateMap<EntityModelAccount, LibraryShared.Cement.ViewModels.Domain.AccountCementViewModel>().ReverseMap();

                // Step-five delivery lines map by name both ways.
                CreateMap<Domain.Cemento.Models.DeliveryProductModel, LibraryOrder.Cement.ViewModels.Pages.StepFive.DeliveryProductViewModel>().ReverseMap();

                // ProductName, CementType and Presentation come from the nested product name, the
                // product type and the presentation description. DeliveryDate uses the DateTime
                // constructor that takes a tick count in 100-nanosecond units, so 0 gives
                // DateTime.MinValue and 864000000000 gives one day after it. A negative value, or
                // one beyond DateTime.MaxValue.Ticks, throws ArgumentOutOfRangeException.
                CreateMap<Domain.Cemento.Models.DeliveryProductModel, LibraryShared.Cement.ViewModels.Domain.ProductViewModel>()
                    .ForMember(dest => dest.ProductName, src => src.MapFrom(m => m.Product.nombre))
                    .ForMember(dest => dest.CementType, src => src.MapFrom(m => m.ProductType))
                    .ForMember(dest => dest.Presentation, src => src.MapFrom(m => m.Presentation.descripcion))
                    .ForMember(dest => dest.DeliveryDate, src => src.MapFrom(m => new DateTime(m.DeliveryDate.DeliveryDate)))
                    .ReverseMap();

                // Scheduling pages receive the order information, its header and its detail lines
                // by name matching.
                CreateMap<Domain.Response.GetOrderDetailResponseModel, LibraryShared.Cement.ViewModels.Pages.Scheduling.OrderInfoViewModel>().ReverseMap();
                CreateMap<Domain.Response.HeaderOrderDetailModel, LibraryShared.Cement.ViewModels.Pages.Scheduling.HeaderOrderViewModel>().ReverseMap();
                CreateMap<Domain.Response.OrderDetailModel, LibraryShared.Cement.ViewModels.Pages.Scheduling.OrderDetailViewModel>().ReverseMap();

                // A plain string becomes a scheduling date through DateTime.Parse, which reads the
                // text with the current culture's date rules. Text it cannot read throws
                // FormatException while mapping.
                CreateMap<string, LibraryShared.Cement.ViewModels.Pages.Scheduling.StepTwo.DateToScheduleViewModel>()
                    .ForMember(destination => destination.DateToShedule, mapperSrc => mapperSrc.MapFrom(source => DateTime.Parse( source)))
                    .ReverseMap();
                // Availability segments become the hour-range items of the scheduling popup, and
                // active schedules and vehicle information become their page view models, all by
                // name.
                CreateMap<AvailabilitySegmentModel, LibraryShared.Cement.Views.Popups.Schedulig.HourRangeScheduleViewModel>().ReverseMap();
                CreateMap<Domain.Response.Schedule.ActiveSchedules.ActiveSchedulesResponseModel, LibraryShared.Cement.ViewModels.Pages.Scheduling.StepTwo.PreviousSchedulesViewModel>().ReverseMap();
                CreateMap<Domain.Response.Schedule.VehicleInfoModel, LibraryShared.Cement.ViewModels.Pages.Scheduling.VehicleInfoViewModel>().ReverseMap();
                // Status holds the entry from OrderGlobalStateEnum.GetStatesList whose StateId
                // equals the model's Status code. With no match, FirstOrDefault gives the type's
                // default value. The list is read again for each object mapped.
                CreateMap<InfoOrderResponseModel, VeldaNix.Cement.ViewModels.DomainVM.BasicInfoConsultViewModel>()
                    .ForMember(dest => dest.Status, src => src.MapFrom(m => LibraryShared.Cement.Classes.Enums.ConsultOrder.OrderGlobalStateEnum.GetStatesList.FirstOrDefault((state => state.StateId == m.Status))))
                    .ReverseMap();
                // Complaint history items map by name to their list view model.
                CreateMap<Domain.Response.Complaints.ComplaintHistoryResponseModel, LibraryShared.ViewModels.Domain.Complaint.ComplaintHistoryItemViewModel>().ReverseMap();
                // Invoice dates are renamed for the list item: BillBroadcastDate fills EmisionDate
                // and BillDueDate fills ExpirationDate. ReverseMap pairs them back the other way.
                CreateMap<InvoiceResponseModel, LibraryShared.ViewModels.Domain.Invoices.InvoiceItemViewModel>()
                    .ForMember(destination => destination.EmisionDate, mapperSrc => mapperSrc.MapFrom(source => source.BillBroadcastDate))
                    .ForMember(destination => destination.ExpirationDate, mapperSrc => mapperSrc.MapFrom(source => source.BillDueDate))
                    .ReverseMap();
                // Complaint reasons, wallet purse and advance responses, and combo items map by
                // name to their view models.
                CreateMap<Domain.Response.Complaints.ComplaintReasonModel, LibraryShared.ViewModels.Domain.Complaint.ComplaintReasonViewModel>().ReverseMap();
                CreateMap<Domain.Cemento.ConsultPurseResponseModel, LibraryShared.ViewModels.Domain.WalletStatus.WalletDetailViewModel>().ReverseMap();
                CreateMap<Domain.Cemento.ConsultAdvanceResponseModel, LibraryShared.ViewModels.Domain.WalletStatus.WalletAdvanceViewModel>().ReverseMap();
                CreateMap<Domain.Models.ComboItemModel, LibraryShared.Cement.ViewModels.Domain.ComboViewModel>().ReverseMap();
            }
        }
    }
}
