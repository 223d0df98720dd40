using Common.Base.Enum;
using Domain.Base.Models.PortalLogin;

namespace Domain.Base.Services.PortalLogin
{
    public interface IUpdateDatesService
    {
        bool ValidateUpdateDate(UpdateDatesEnum updateDate);
        void InsertOrUpdate(UpdateDateModel model);
        void DeleteForUpdateDate(UpdateDatesEnum updateDate);
    }
}
