using System.Threading.Tasks;
using Infraestructure.Base.DTO.DataParty;

namespace Infraestructure.Repositories.WS
{
    public interface IWsDataPartyRepository
    {
        Task SendDataPartyAsync(DataPartyDTO request);
    }
}
