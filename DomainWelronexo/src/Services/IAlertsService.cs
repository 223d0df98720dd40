using System.Threading.Tasks;
using Common.Base.Enum.Alerts;
using Domain.Base.Response.Alerts;

namespace Domain.Welronexo.Services
{
    public interface IAlertsService
    {
        Task<GeneralAlertsResponseModel> GetGeneralAlerts(AlertSectionEnum section);
    }
}
