using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Cemento.DTO.V3;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWsAccountRepository
    {
        Task<IList<AccountDTO>> GetPurchaseOrderAccountsAsync(string nit);
    }
}
