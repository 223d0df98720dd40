using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Base.Infraestructure.DTO.User;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Mapper;
using Common.Base.Exceptions;
using Domain.Base.Models;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Models.User;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Data;
using Infraestructure.Repositories.Data;
using Infraestructure.DTO.Response.PortalLogin;
using Infraestructure.Repositories.WS;

namespace Domain.Base.Services.PortalLogin
{
    /// <summary>
    /// The signed-in user (as stored on the device at sign-in), the portal applications and the
    /// permission requests to the commercial advisor.
    /// </summary>
    public class UserPortalLoginService : IUserPortalLoginService
    {
        private readonly IUserRepository _userRepository;
        private readonly IUserProfileRepository _userProfileRepository;
        private readonly IApplicationInfoRepository _applicationInfoRepository;
        private readonly IWsPortalLoginRepository _portalLoginRepository;
        private readonly IMapper _mapper;

        public UserPortalLoginService(IUserRepository userRepository,
            IUserProfileRepository userProfileRepository,
            IApplicationInfoRepository applicationInfoRepository,
            IWsPortalLoginRepository portalLoginRepository,
            IMapperDependency mapperDependency)
        {
            _userRepository = userRepository;
            _userProfileRepository = userProfileRepository;
            _applicationInfoRepository = applicationInfoRepository;
            _portalLoginRepository = portalLoginRepository;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// Null when nobody is signed in.
        /// </summary>
        public UserModel GetUser()
        {
            return _mapper.Map<UserModel>(_userRepository.GetCurrentUser());
        }

        public UserProfileModel GetCurrentUserProfile()
        {
            return _mapper.Map<UserProfileModel>(_userProfileRepository.GetCurrentUserProfile());
        }

        /// <summary>
        /// The user as the portal knows it now.
        /// </summary>
        public async Task<UserModel> GetUserInfoAsync()
        {
            return _mapper.Map<UserModel>(await _portalLoginRepository.GetUserInfoAsync());
        }

        /// <summary>
        /// Each application is also kept on the device, so its terms and conditions can be read
        /// without a request.
        /// </summary>
        public async Task<List<ApplicationInfoModel>> GetApplications()
        {
            var applications = await _portalLoginRepository.GetApplicationsAsync() ?? new List<ApplicationInfoDTO>();
            foreach (var application in applications)
            {
                _applicationInfoRepository.Upsert(_mapper.Map<ApplicationInfoEntity>(application));
            }

            return _mapper.Map<List<ApplicationInfoModel>>(applications);
        }

        /// <summary>
        /// Every request goes for the given NIT.
        /// </summary>
        public async Task RequestNitAccesWithUserNameAllApps(string nit, List<RequestNitAccesWithUserNameModel> request)
        {
            var requestDTO = _mapper.Map<List<RequestNitAccesWithUserNameDTO>>(request);
            requestDTO.ForEach(r => r.Nit = nit);

            if (!await _portalLoginRepository.RequestNitAccesWithUserNameAllAppsAsync(requestDTO))
            {
                throw new WsControlledErrorException("No fue posible enviar tu solicitud de permisos. Por favor intenta más tarde.");
            }
        }
    }
}
