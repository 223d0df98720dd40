using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Welronexo.Models;

namespace Domain.Welronexo.Services
{
    public interface IAccountService
    {
        Task<List<AccountModel>> GetAccounts();
        AccountModel GetAccountByCode(string code);
        AccountModel GetSelectedAccount();
        void SetSelectedAccount(AccountModel account);
    }
}
