using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Base.Enum.Alerts;
using Domain.Base.Response.Alerts;
using Domain.Cemento.Models;
using Domain.Cemento.Request.NoveltyAlerts;
using Domain.Cemento.Response.NoveltyAlerts;
using Domain.Request.MinimumOrder;

namespace Domain.Cemento.Services
{
    public interface IAlertsService
    {
        Task<NoveltyAlertsResponseModel> GetAlertsByAccount(IMinimumOrderObserver orderObserver, AccountModel account, List<NoveltyAlertsProductsRequest> products);
        Task<GeneralAlertsResponseModel> GetGeneralAlerts(AlertSectionEnum Section);
    }
}
