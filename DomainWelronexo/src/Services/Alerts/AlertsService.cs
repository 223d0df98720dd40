using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Common.Base.Enum.Alerts;
using Constants.Base;
using Domain.Base.Response.Alerts;
using Infraestructure.Base.DTO.Request.Alerts;
using Infraestructure.Cemento.Repositories.WS;

namespace Domain.Welronexo.Services.Alerts
{
    /// <summary>
    /// The general alert of each Welronexo section. It uses the same alerts service as Cement
    /// (which already signs in with the Welronexo token); the section tells the lines apart.
    /// </summary>
    public class AlertsService : IAlertsService
    {
        private readonly IWsAlertsRepository _alertsRepository;
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly IMapper _mapper;

        public AlertsService(IWsAlertsRepository alertsRepository,
            IUserPreferencesDependency userPreferences,
            IMapperDependency mapperDependency)
        {
            _alertsRepository = alertsRepository;
            _userPreferences = userPreferences;
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<GeneralAlertsResponseModel> GetGeneralAlerts(AlertSectionEnum section)
        {
            var request = new GeneralAlertsRequestDTO
            {
                SectionID = (int)section,
                Nit = _userPreferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT)
            };

            return _mapper.Map<GeneralAlertsResponseModel>(await _alertsRepository.GetGeneralAlerts(request));
        }
    }
}
