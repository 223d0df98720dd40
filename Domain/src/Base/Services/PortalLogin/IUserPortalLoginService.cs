using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Base.Models;
using Domain.Base.Models.PortalLogin;
using Domain.Base.Models.User;

namespace Domain.Base.Services.PortalLogin
{
    public interface IUserPortalLoginService
    {
        UserModel GetUser();
        UserProfileModel GetCurrentUserProfile();
        Task<UserModel> GetUserInfoAsync();
        Task<List<ApplicationInfoModel>> GetApplications();
        Task RequestNitAccesWithUserNameAllApps(string nit, List<RequestNitAccesWithUserNameModel> request);
    }
}
