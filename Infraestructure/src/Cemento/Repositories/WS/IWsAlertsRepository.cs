using System.Threading.Tasks;
using Infraestructure.Base.DTO.Request.Alerts;
using Infraestructure.Base.DTO.Response.Alerts;
using Infraestructure.Cemento.DTO.Request.NoveltyAlerts;
using Infraestructure.Cemento.DTO.Response.NoveltyAlerts;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWsAlertsRepository
    {
        Task<NoveltyAlertsResponseDTO> GetAlertsByAccount(NoveltyAlertsRequestDTO request);
        Task<GeneralAlertsResponseDTO> GetGeneralAlerts(GeneralAlertsRequestDTO request);
    }
}
