using System.Threading.Tasks;
using Domain.Base.Models.Request;

namespace Domain.Base.Services
{
    public interface IDataPartyService
    {
        Task DataPartySendData(DataPartyRequestModel request);
    }
}
