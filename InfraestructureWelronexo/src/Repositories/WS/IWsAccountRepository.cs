using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Welronexo.DTO;

namespace Infraestructure.Welronexo.Repositories.WS
{
    public interface IWsAccountRepository
    {
        Task<List<AccountDTO>> GetAccountsAsync(string nit);
    }
}
