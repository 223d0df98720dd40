/*
 * Registers AutoMapper maps that convert objects between the layers of the app: transport DTOs,
 * persistence entities, domain models and view models. Each nested class derives from AutoMapper's
 * Profile and builds its maps in its constructor, so the maps exist only once AutoMapper loads
 * that profile into its configuration. Nearly every map is followed by ReverseMap, which also
 * registers the opposite direction, so either type can be the source. Most pairs match properties
 * by name. ForMember is used where names differ, where the whole source is wrapped in a single
 * view model property, or where a value is derived, such as Spanish culture date text.
 */
using System;
using System.Globalization;
using System.Linq;
using AutoMapper;
using Domain.Welronexo.Models;
using Domain.Welronexo.Models.BlockOrders;
using Domain.Welronexo.Models.Complaints.Request;
using Domain.Welronexo.Models.Complaints.Response;
using Domain.Welronexo.Models.Financial;
using Domain.Welronexo.Models.ModifyOrder;
using Domain.Welronexo.Models.Order;
using Domain.Welronexo.Models.Order.Consult;
using Domain.Welronexo.Models.Order.Contingency;
using Domain.Welronexo.Models.Order.Contingency.ConfirmOrder;
using Domain.Welronexo.Models.Order.Festive;
using Domain.Welronexo.Models.Product;
using Domain.Welronexo.Models.Request;
using Domain.Welronexo.Models.Response;
using Domain.Welronexo.Models.ScoreExperience;
using Infraestructure.Welronexo.DTO;
using Infraestructure.Welronexo.DTO.BlockOrders;
using Infraestructure.Welronexo.DTO.Complaints.Request;
using Infraestructure.Welronexo.DTO.Complaints.Response;
using Infraestructure.Welronexo.DTO.Financial;
using Infraestructure.Welronexo.DTO.Modify;
using Infraestructure.Welronexo.DTO.Order;
using Infraestructure.Welronexo.DTO.Order.Contingency;
using Infraestructure.Welronexo.DTO.Order.Contingency.ConfirmOrder;
using Infraestructure.Welronexo.DTO.Order.Festive;
using Infraestructure.Welronexo.DTO.Product;
using Infraestructure.Welronexo.DTO.Request;
using Infraestructure.Welronexo.DTO.Request.Payment;
using Infraestructure.Welronexo.DTO.Response;
using Infraestructure.Welronexo.DTO.Response.Payment;
using Infraestructure.Welronexo.Entities;
using Infraestructure.DTO.Request.ScoreExperience;
using VeldaNix.Welronex.ViewModels;
using LibraryOrder.Welronex.ViewModels.Domain;
using LibraryShared.Enums;
using LibraryShared.ViewModels.Domain;
using LibraryShared.ViewModels.Domain.Complaint;
using LibraryShared.ViewModels.Domain.Invoices;
using LibraryShared.ViewModels.Domain.WalletStatus;
using OptionDTO = Infraestructure.Welronexo.DTO.Order.OptionDTO;

namespace LibraryBase.Welronex.Settings
{
    public class AutomapperConfig
    {
        /// <summary>
        /// The constructor holds no state and does nothing; all mapping rules live in the nested
        /// Profile classes, which AutoMapper creates on its own.
        /// </summary>
        public AutomapperConfig()
        {
        }

        /// <summary>
        /// Maps the account DTO to the account entity, the only pair this profile covers.
        /// </summary>
        public class DtoEntityProfile : Profile
        {
            public DtoEntityProfile()
            {
                // Both directions are matched purely by property name, so a property renamed on
                // only one side stops being copied without a compile error.
                CreateMap<AccountDTO, AccountEntity>()
                    .ReverseMap();
            }
        }

        /// <summary>
        ///     Configuracion de Mapping de automapper
        /// </summary>
        public class EntityModelProfile : Profile
        {
            /// <summary>
            /// Maps the account entity to the domain model and back by name. With the DTO-entity
            /// profile, this lets an account move from DTO to model in two steps.
            /// </summary>
            public EntityModelProfile()
            {
                CreateMap<AccountEntity, AccountModel>()
                    .ReverseMap();

            }
        }

        /// <summary>
        /// Holds the bulk of the DTO-model pairs: orders, contingency orders, products,
        /// segmentation, block and modify orders, complaints, scores and wallet or invoice data.
        /// </summary>
        public class DtoModelProfile : Profile
        {
            public DtoModelProfile()
            {
                // Maps in this profile that have no ForMember copy only properties whose names
                // match on both sides. A destination property with no matching source name is left
                // at its default value.
                CreateMap<PourMethodResponseDTO, PourMethodModel>().ReverseMap();

                // AutoMapper uses these registered maps for nested properties and collections too.
                // If an order model holds a list of detail models, the detail map converts each
                // item.
                CreateMap<OrderResponseDTO, OrderModel>().ReverseMap();
                CreateMap<OrderDetailResponseDTO, OrderDetailModel>()
                   .ReverseMap();
                CreateMap<OrderHeaderResponseDTO, OrderHeaderModel>()
                   .ReverseMap();
                CreateMap<OrderRequestDTO, OrderFilterModel>()
                   .ReverseMap();
                CreateMap<ConsultOrderRequestDto, ConsultOrderRequestModel>()
                          .ReverseMap();
                CreateMap<RequestSegmentacionDTO, RequestSegmentacionModel>()
                    .ReverseMap();
                CreateMap<RequestFutureDaysDTO, RequestFutureDaysModel>()
                    .ReverseMap();
                CreateMap<ResponseSegmentacionDTO, ResponseSegmentacionModel>()
                    .ReverseMap();
                CreateMap<ResponseAvailableDateDTO, ResponseAvailableDateModel>()
                    .ReverseMap();
                CreateMap<ResponseHourSegmentationDTO, ResponseSegmentedHoursModel>()
                    .ReverseMap();
                CreateMap<ContingencyStateResponseDTO, ContingencyStateResponseModel>()
                    .ReverseMap();
                CreateMap<ConfirmOrderContingencyDTO, ConfirmOrderContingencyModel>()
                    .ReverseMap();
                CreateMap<ProductListContingencyDTO, ProductListContingencyModel>()
                    .ReverseMap();
                CreateMap<MainOrderContingencyDTO, MainOrderContingencyModel>()
                    .ReverseMap();
                CreateMap<ProductMainContingencyDTO, ProductMainContingencyModel>()
                    .ReverseMap();
                CreateMap<ProductContingencyDTO, ProductContingencyModel>()
                    .ReverseMap();
                CreateMap<TakeConfirmDTO, TakeConfirmModel>()
                    .ReverseMap();
                CreateMap<ResponseConfirmOrderContingencyDTO, ResponseConfirmOrderContingencyModel>()
                    .ReverseMap();
                CreateMap<ResponsePreorderContingencyDTO, ResponsePreorderContingencyModel>()
                   .ReverseMap();

                CreateMap<ProductDataResponseDTO, ProductDataResponseModel>()
                        .ReverseMap();
                CreateMap<ProductResponseDTO, ProductResponseModel>()
                        .ReverseMap();
                CreateMap<OptionItemResponseDTO, OptionItemResponseModel>()
                        .ReverseMap();
                CreateMap<ProductRequestDTO, ProductRequestModel>()
                        .ReverseMap();
                CreateMap<ProductGenericElementResponseDTO, ProductGenericElementResponseModel>()
                        .ReverseMap();
                CreateMap<TypeUseResponseDTO, TypeUseResponseModel>()
                        .ReverseMap();
                CreateMap<ProductCharacteristicsResponseDTO, ProductCharacteristicsResponseModel>()
                        .ReverseMap();


                CreateMap<StoreOrderDTO, StoreOrderModel>()
                .ReverseMap();
                CreateMap<StoreOrderModifyRequestDto, StoreOrderModifyRequestModel>()
                      .ReverseMap();
                CreateMap<StoreOrderModifyResponseDto, StoreOrderModifyResponseModel>()
                    .ReverseMap();

                CreateMap<ProductsAlgarResponseDTO, ProductsAlgarResponseModel>()
                .ReverseMap();
                CreateMap<ProductsAlgarRequestDTO, ProductsAlgarRequestModel>()
                .ReverseMap();
                CreateMap<PurchaseOrderRequestDTO, PurchaseOrderRequestModel>()
                .ReverseMap();
                CreateMap<PurchaseOrderResponseDTO, PurchaseOrderResponseModel>()
                .ReverseMap();
                CreateMap<PurchaseOrderProductDTO, PurchaseOrderProductModel>()
                .ReverseMap();
                CreateMap<AvailableOrdersDTO, AvailableOrdersModel>()
                    .ReverseMap();
                CreateMap<BaseConfirmOrderDTO, BaseConfirmOrderModel>()
                    .ReverseMap();
                CreateMap<ConfirmOrderDTO, ConfirmOrderModel>()
                    .ReverseMap();
                CreateMap<SelectOrderOptionDTO, SelectOrderOptionModel>()
                    .ReverseMap();
                CreateMap<ConfirmResponseDTO, ConfirmResponseModel>()
                    .ReverseMap();
                CreateMap<ConfirmModifyRequestDto, ConfirmModifyRequestModel>()
                    .ReverseMap();
                CreateMap<ConfirmModifyResponseDto, ConfirmModifyResponseModel>()
                    .ReverseMap();
                CreateMap<SameOrderDTO, SameOrderModel>()
                    .ReverseMap();
                CreateMap<WebOrderDTO, WebOrderModel>()
                    .ReverseMap();
                CreateMap<AlternativasMessageDTO, AlternativasMessageModel>()
                    .ReverseMap();
                CreateMap<OptionGroupDTO, OptionGroupModel>()
                    .ReverseMap();
                CreateMap<OptionDTO, OptionModel>()
                    .ReverseMap();
                CreateMap<LoadDTO, LoadModel>()
                    .ReverseMap();

                CreateMap<OrderDetailGpsRequestDTO, OrderDetailGpsRequestModel>()
                    .ReverseMap();
                CreateMap<OrderDetailGpsResponseDTO, OrderDetailGpsResponseModel>()
                    .ReverseMap();
                // AutoMapper needs these maps for the nested location types declared inside the
                // GPS response DTO and model. They let the outer GPS response map convert any
                // properties of those nested types.
                CreateMap<OrderDetailGpsResponseDTO.UbicacionContract, OrderDetailGpsResponseModel.UbicacionContractModel>()
                      .ReverseMap();
                CreateMap<OrderDetailGpsResponseDTO.UbicacionItem, OrderDetailGpsResponseModel.UbicacionItemModel>()
                    .ReverseMap();
                CreateMap<OrderDetailGpsResponseDTO.UbicacionMixer, OrderDetailGpsResponseModel.UbicacionMixerModel>()
                    .ReverseMap();

                CreateMap<PollResponseDTO, PollModel>().ReverseMap();

                // The DTO uses Spanish property names and the model uses English ones, so each
                // pair is linked by hand. ReverseMap inverts these simple member paths, so mapping
                // the model back fills Segmento and Horario.
                CreateMap<SegmentAndScheduleDTO, SegmentAndScheduleModel>()
                    .ForMember(dest => dest.Segment,
                        src => src
                            .MapFrom(m => m.Segmento))
                    .ForMember(dest => dest.Schedule,
                        src => src
                            .MapFrom(m => m.Horario))
                    .ReverseMap();

                // Each Spanish start and end field for the four segments, plus city, date and
                // percentage, is linked to its English model property. The model property for the
                // third segment's end is named SegmentoThreeEnd, and the mapping targets that
                // exact name. Any new field whose name differs on the two sides needs its own
                // ForMember here, or it stays at its default.
                CreateMap<SegmentClientDTO, SegmentClientModel>()
                    .ForMember(dest => dest.SegmentOneStart,
                        src => src
                            .MapFrom(m => m.SegmentoUnoInicio))
                    .ForMember(dest => dest.SegmentOneEnd,
                        src => src
                            .MapFrom(m => m.SegmentoUnoFinal))
                    .ForMember(dest => dest.SegmentTwoStart,
                        src => src
                            .MapFrom(m => m.SegmentoDosInicio))
                    .ForMember(dest => dest.SegmentTwoEnd,
                        src => src
                            .MapFrom(m => m.SegmentoDosFinal))
                    .ForMember(dest => dest.SegmentThreeStart,
                        src => src
                            .MapFrom(m => m.SegmentoTresInicio))
                    .ForMember(dest => dest.SegmentoThreeEnd,
                        src => src
                            .MapFrom(m => m.SegmentoTresFinal))
                    .ForMember(dest => dest.SegmentFourStart,
                        src => src
                            .MapFrom(m => m.SegmentoCuartoInicio))
                    .ForMember(dest => dest.SegmentFourEnd,
                        src => src
                            .MapFrom(m => m.SegmentoCuartoFin))
                    .ForMember(dest => dest.City,
                        src => src
                            .MapFrom(m => m.Ciudad))
                    .ForMember(dest => dest.Date,
                        src => src
                            .MapFrom(m => m.Fecha))
                    .ForMember(dest => dest.Percentage,
                        src => src
                            .MapFrom(m => m.Porcentaje))
                    .ReverseMap();

                // From this point, several maps list the model first and the DTO second. With
                // ReverseMap, direction makes no difference to which conversions are available.
                CreateMap<BlockOrderModifyModelRequest, BlockOrderModifyRequestDto>()
                   .ReverseMap();
                CreateMap<BlockOrderModifyModelResponse, BlockOrderModifyResponseDto>()
                   .ReverseMap();
                CreateMap<BlockOrderModelRequest, BlockOrderRequestDto>()
                    .ReverseMap();
                CreateMap<BlockOrderModelResponse, BlockOrderResponseDto>()
                    .ReverseMap();
                CreateMap<ModifyOrderResponseContract, ModifyOrderResponseDto>()
                .ReverseMap();

                CreateMap<ModifyOrderRequestContract, ModifyOrderRequestDto>()
                .ReverseMap();

                // Maps the score experience model to the score request DTO, which lives under a
                // different infrastructure namespace from the other DTOs.
                CreateMap<ScoreExperienceWelronexoModel, ScoreRequestDTO>()
                    .ReverseMap();

                CreateMap<ConsultOrderResponseModel, ConsultOrderResponseDTO>()
                    .ReverseMap();

                CreateMap<OrderCancelCausesDTO, OrderCancelCausesModel>()
                    .ReverseMap();

                CreateMap<OrderCancelResponseDTO, OrderCancelResponseModel>()
                    .ReverseMap();

                CreateMap<ComplaintsHistoryRequestDTO, ComplaintsHistoryRequestModel>()
                    .ReverseMap();

                CreateMap<ComplaintHistoryResponseDTO, ComplaintHistoryResponseModel>()
                    .ReverseMap();

                CreateMap<ComplaintReasonDTO, ComplaintReasonModel>()
                    .ReverseMap();

                CreateMap<ComplaintSubjectResponseDTO, ComplaintSubjectResponseModel>()
                    .ReverseMap();

                CreateMap<ConfirmComplaintRequestDTO, ConfirmComplaintRequestModel>()
                    .ReverseMap();

                CreateMap<ConfirmComplaintResponseDTO, ConfirmComplaintResponseModel>()
                    .ReverseMap();
                // The advance, purse and invoice pairs that follow feed the wallet and invoice
                // view model maps in the next profile.
                CreateMap<AdvanceRequestDTO, AdvanceRequestModel>()
                    .ReverseMap();
                CreateMap<AdvanceResponseDTO, AdvanceResponseModel>()
                    .ReverseMap();
                CreateMap<PurseRequestDTO, PurseRequestModel>()
                    .ReverseMap();
                CreateMap<PurseResponseDTO, PurseResponseModel>()
                    .ReverseMap();
                CreateMap<InvoiceRequestDTO, InvoiceRequestModel>()
                    .ReverseMap();
                CreateMap<InvoiceResponseDTO, InvoiceResponseModel>()
                    .ReverseMap();
            }
        }

        /// <summary>
        /// Turns domain models into the shapes used by views. It wraps primitives and whole models
        /// in view model properties and builds display text for delivery options.
        /// </summary>
        public class ModelViewModelProfile : Profile
        {
            public ModelViewModelProfile()
            {
                // MapFrom(ord => ord) assigns the whole source OrderModel to the Order property
                // instead of copying its fields one by one.
                CreateMap<OrderModel, OrderHomeViewModel>()
                    .ForMember(dest => dest.Order,
                        src => src
                            .MapFrom(ord => ord))
                    .ReverseMap();

                // The source type is object, so any value passed in as object is placed,
                // unchanged, in the Account property of the generic view model.
                CreateMap<object, AccountViewModel<object>>()
                    .ForMember(dest => dest.Account,
                        src => src
                            .MapFrom(acc => acc))
                    .ReverseMap();

                // Wraps a bare string in StatusViewModel by assigning it to Status.
                CreateMap<string, StatusViewModel>()
                    .ForMember(dest => dest.Status,
                        src => src.MapFrom(st => st))
                    .ReverseMap();

                // Wraps a DateTime in DateViewModel through its Date property. The same identity
                // MapFrom pattern is used as for status and account.
                CreateMap<DateTime, DateViewModel>()
                    .ForMember(dest => dest.Date,
                        src => src.MapFrom(dt => dt))
                    .ReverseMap();

                CreateMap<ProductResponseModel, ProductViewModel>()
                    .ReverseMap();

                CreateMap<TypeUseResponseModel, ProductUseViewModel>()
                    .ReverseMap();

                // Builds the grouping labels for one delivery date. Each formatted member creates
                // its own es-CO CultureInfo, so day and month names come out in Spanish whatever
                // the server culture is.
                CreateMap<OptionGroupModel, OptionGroupViewModel>()
                    .ForMember(dest => dest.Date,
                        src => src
                            .MapFrom(m => m.DeliverDate))
                    .ForMember(dest => dest.GroupDay,
                        src => src
                            .MapFrom(m => m.DeliverDate.ToString("dddd", new CultureInfo("es-CO"))))
                    .ForMember(dest => dest.GroupDate,
                        src => src
                            .MapFrom(m => m.DeliverDate.ToString("MMM dd", new CultureInfo("es-CO"))))
                    .ForMember(dest => dest.GroupMonthYear,
                        src => src
                            .MapFrom(m => m.DeliverDate.ToString("'de' MMMM yyyy", new CultureInfo("es-CO"))))
                    .ForMember(dest => dest.DateString,
                        src => src
                            .MapFrom(m => m.OptionList.First().Date))
                    .ForMember(dest => dest.IsWaitingPlant,
                        src => src
                            .MapFrom(m => m.WaitingPlant))
                    .ReverseMap();

                // Converts a delivery option into the view's shape. OrderCode becomes text through
                // ToString. Type is cast to OptionEnum by its underlying value, without checking
                // that the value is a defined member. MixerCount is the number of loads in
                // LoadList.
                CreateMap<OptionModel, OptionViewModel>()
                    .ForMember(dest => dest.OrderCode,
                        src => src
                            .MapFrom(m => m.OrderCode.ToString()))
                    .ForMember(dest => dest.Option,
                        src => src
                            .MapFrom(m => (OptionEnum)m.Type))
                    .ForMember(dest => dest.MixerCount,
                        src => src
                            .MapFrom(m => m.LoadList.Count))
                    .ReverseMap();

                // The view model calls the spacing between loads Spacing, while the model calls it
                // Interval. ReverseMap turns this into Interval to Spacing when a LoadModel is
                // shown in the view.
                CreateMap<LoadViewModel, LoadModel>()
                    .ForMember(dest => dest.Interval,
                        src => src
                            .MapFrom(m => m.Spacing))
                    .ReverseMap();

                // The complaint and wallet view model maps below rely only on matching property
                // names. Renaming a property on either side stops it being filled.
                CreateMap<ComplaintHistoryResponseModel, ComplaintHistoryItemViewModel>()
                    .ReverseMap();

                CreateMap<ComplaintReasonModel, ComplaintReasonViewModel>()
                    .ReverseMap();

                CreateMap<PurseResponseModel, WalletDetailViewModel>()
                    .ReverseMap();

                CreateMap<ComplaintReasonModel, ComplaintReasonViewModel>()
                    .ReverseMap();
                 CreateMap<ComplaintReasonModel, ComplaintReasonViewModel>()
                     .ReverseMap();
                // Maps an advance response to the wallet advance view model by matching names.
                CreateMap<AdvanceResponseModel, WalletAdvanceViewModel>()
                    .ReverseMap();
                // The invoice view model prefixes its fields differently from the model. Nit feeds
                // BillNit, CustomerCode feeds BillClientCode and Value feeds BillValue.
                // AccountName is taken from JobCode, so the view shows the job code in that field.
                // All four are simple member paths, so ReverseMap copies them back.
                CreateMap<InvoiceResponseModel, InvoiceItemViewModel>()
                 .ForMember(destination => destination.BillNit, mapperSrc => mapperSrc.MapFrom(source => source.Nit))
                 .ForMember(destination => destination.BillClientCode, mapperSrc => mapperSrc.MapFrom(source => source.CustomerCode))
                 .ForMember(destination => destination.BillValue, mapperSrc => mapperSrc.MapFrom(source => source.Value))
                 .ForMember(destination => destination.AccountName, mapperSrc => mapperSrc.MapFrom(source => source.JobCode))
                 .ReverseMap();
            }
        }
    }
}
