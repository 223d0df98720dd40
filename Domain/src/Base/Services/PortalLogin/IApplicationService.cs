using System.Threading.Tasks;
using Domain.Base.Models.PortalLogin;

namespace Domain.Base.Services.PortalLogin
{
    public interface IApplicationService
    {
        RoleModel GetRoleBySectionIdAndApplicationIdAndNit(int sectionId, string applicationId);
        RoleModel GetEnableRoleBySectionIdAndApplicationId(int sectionId, string applicationId);
        bool IsRoleEnabledBySectionIdAndApplicationId(int sectionId, string applicationId);
        string GetTermsAndCoditions();
        Task<ApplicationInfoModel> GetApplicationCementoInfoAsync();
        Task<ApplicationInfoModel> GetApplicationWelronexoInfoAsync();
    }
}
