using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.DTO.User;
using Infraestructure.DTO.Response.PortalLogin;

namespace Infraestructure.Repositories.WS
{
    public interface IWsPortalLoginRepository
    {
        Task<List<ApplicationInfoDTO>> GetApplicationsAsync();
        Task<UserDTO> GetUserInfoAsync();
        Task<bool> RequestNitAccesWithUserNameAllAppsAsync(List<RequestNitAccesWithUserNameDTO> request);
    }
}
