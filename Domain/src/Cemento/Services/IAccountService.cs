using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Cemento.Models;

namespace Domain.Cemento.Services
{
    public interface IAccountService
    {
        Task SyncAccounts();
        List<AccountModel> GetAccountsChilds(string term, string parent);
        List<AccountModel> GetAllAccounts(bool fromPurchaseOrder = false, bool getDirections = false);
        List<AccountModel> GetAccountChildren(string parentCode, bool fromPurchaseOrder = false);
        bool IsMassive();
        AccountModel GetAccountByCode(string code);
        AccountModel GetAccountParent();
        List<AccountModel> GetAccounts();
        void Logout();
    }
}
