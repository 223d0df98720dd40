using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Domain.Base.Models.PortalLogin;
using Infraestructure.Repositories.Data;

namespace Domain.Base.Services.PortalLogin
{
    /// <summary>
    /// The user's roles for the NIT in use (stored at sign-in) and the information of the portal
    /// applications.
    /// </summary>
    public class ApplicationService : IApplicationService
    {
        private const string CementoApplicationId = "CA31FB0D-EB1A-4D69-B94D-C5971735F656";
        private const string WelronexoApplicationId = "85777315-719A-4D46-B69F-D36385E39533";
        private readonly IRoleRepository _roleRepository;
        private readonly IApplicationInfoRepository _applicationInfoRepository;
        private readonly IUserPortalLoginService _userPortalLoginService;
        private readonly IUserPreferencesDependency _preferences;
        private readonly IMapper _mapper;

        public ApplicationService(IRoleRepository roleRepository,
            IApplicationInfoRepository applicationInfoRepository,
            IUserPortalLoginService userPortalLoginService,
            IUserPreferencesDependency preferences,
            IMapperDependency mapperDependency)
        {
            _roleRepository = roleRepository;
            _applicationInfoRepository = applicationInfoRepository;
            _userPortalLoginService = userPortalLoginService;
            _preferences = preferences;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// The role of the section whether enabled or not; null when the user has none.
        /// </summary>
        public RoleModel GetRoleBySectionIdAndApplicationIdAndNit(int sectionId, string applicationId)
        {
            return _mapper.Map<RoleModel>(_roleRepository.GetBySectionIdAndApplicationIdAndNit(sectionId, applicationId, CurrentNit));
        }

        /// <summary>
        /// Null when the user has no enabled role for the section.
        /// </summary>
        public RoleModel GetEnableRoleBySectionIdAndApplicationId(int sectionId, string applicationId)
        {
            return _mapper.Map<RoleModel>(_roleRepository.GetEnableBySectionIdAndApplicationIdAndNit(sectionId, applicationId, CurrentNit));
        }

        public bool IsRoleEnabledBySectionIdAndApplicationId(int sectionId, string applicationId)
        {
            return _roleRepository.GetEnableBySectionIdAndApplicationIdAndNit(sectionId, applicationId, CurrentNit) != null;
        }

        /// <summary>
        /// The cement terms as last received from the portal; empty when none are stored.
        /// </summary>
        public string GetTermsAndCoditions()
        {
            return _applicationInfoRepository.GetByIdentifier(CementoApplicationId)?.TermsAndConditions ?? string.Empty;
        }

        public Task<ApplicationInfoModel> GetApplicationCementoInfoAsync()
        {
            return GetApplicationInfoAsync(CementoApplicationId);
        }

        public Task<ApplicationInfoModel> GetApplicationWelronexoInfoAsync()
        {
            return GetApplicationInfoAsync(WelronexoApplicationId);
        }

        private string CurrentNit => _preferences.GetStoredStringValue(GlobalConfig.CURRENT_NIT);

        /// <summary>
        /// Null when the portal does not list the application.
        /// </summary>
        private async Task<ApplicationInfoModel> GetApplicationInfoAsync(string applicationId)
        {
            var applications = await _userPortalLoginService.GetApplications();
            return applications.FirstOrDefault(app => string.Equals(app.ApplicationIdentifier, applicationId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
