/*
 * Builds product alerts for an account in two web calls: the observer fills the promise-origin
 * request, the order repository answers with origins, and the first origin's center and material
 * group plus the account's postal and regional codes form the alerts request. General alerts are
 * requested by section together with the stored current Nit. Both results are mapped from DTOs
 * with AutoMapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum.Alerts;
using Domain.Base.Response.Alerts;
using Domain.Cemento.Models;
using Domain.Cemento.Request.NoveltyAlerts;
using Domain.Cemento.Response.NoveltyAlerts;
using Domain.Request.MinimumOrder;
using Domain.Services;
using Infraestructure.Cemento.DTO.Request.NoveltyAlerts;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;

namespace Domain.Cemento.Services
{
    public class AlertsService : IAlertsService
    {
        private readonly IWsOrderRepository _orderRepository;
        private readonly IWsAlertsRepository _noveltyAlertRepository;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IMinimumOrderService _minimumOrderService;
        private readonly IMapper _mapper;

        public AlertsService(IMinimumOrderService minimumOrderService,
            IWsOrderRepository orderRepository,
            IWsAlertsRepository noveltyAlertRepository,
            IDeviceRepository deviceRepository,
            IUserPreferencesDependency userPreferencesDependency, 
            IMapperDependency mapperDependency)
        {
            _minimumOrderService = minimumOrderService;
            _orderRepository = orderRepository;
            _noveltyAlertRepository = noveltyAlertRepository;
            _userPreferences = userPreferencesDependency;
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<NoveltyAlertsResponseModel> GetAlertsByAccount(IMinimumOrderObserver orderObserver, AccountModel account, List<NoveltyAlertsProductsRequest> products)
        {
            PromiseOriginRequestDTO originRequestDTO = null;

            // The observer is stored on the shared minimum-order service before use, replacing any
            // observer it held; it then fills originRequestDTO through the out parameter.
            _minimumOrderService.MinimumOrderObserver = orderObserver;
            _minimumOrderService.MinimumOrderObserver.GetRequestPromiseOrigin(out originRequestDTO);

            var originResponse = await _orderRepository.GetPromiseOrigin(originRequestDTO);

            // Only the first origin is used. Without an origin there is nothing to ask for, and an
            // empty response is returned.
            var origin = originResponse.Details?.FirstOrDefault();
            if (origin == null)
                return new NoveltyAlertsResponseModel { ProductAlerts = new ProductAlertsModel[0], AlertPriority = new AlertMessageModel[0] };

            // Both account codes are trimmed; the products list is passed on unchanged.
            var alertsRequest = new NoveltyAlertsRequestModel()
            {
                Center = origin.CenterID,
                ClientType = origin.MaterialGroup,
                PostalCode = account?.PostalCode?.Trim(),
                Zone = account.RegionalCode.Trim(),
                Products = products
            };

            var alertsRequestDTO = _mapper.Map<NoveltyAlertsRequestDTO>(alertsRequest);
            var alertsResponseDTO = await _noveltyAlertRepository.GetAlertsByAccount(alertsRequestDTO);

            return _mapper.Map<NoveltyAlertsResponseModel>(alertsResponseDTO);   
        }

        public async Task<GeneralAlertsResponseModel> GetGeneralAlerts(AlertSectionEnum Section)
        {
            // The section's GetHashCode result is sent as SectionID, so renumbering the enum
            // changes the request.
            Infraestructure.Base.DTO.Request.Alerts.GeneralAlertsRequestDTO request = new Infraestructure.Base.DTO.Request.Alerts.GeneralAlertsRequestDTO
            {
                SectionID = Section.GetHashCode(),
                Nit = _userPreferences.GetStoredStringValue(Constants.Base.GlobalConfig.CURRENT_NIT)
            };

            Infraestructure.Base.DTO.Response.Alerts.GeneralAlertsResponseDTO responseDTO = await _noveltyAlertRepository.GetGeneralAlerts(request);

            return _mapper.Map<GeneralAlertsResponseModel>(responseDTO);
        }

    }
}
