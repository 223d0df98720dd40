using System.Collections.Generic;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IAccountRepository : IBaseCRUDRepository<AccountEntity>
    {
        AccountEntity GetAccountByCode(string codigo);
        AccountEntity GetAccountParentByCode(string codigo);
        int GetTotal(string term, bool showAdresses, bool searchingFavorites = false, bool isLetter = false);
        AccountEntity GetByPositionParent(string term, int index, bool showAdresses, bool searchingFavorites = false, bool isLetter = false);
        List<AccountEntity> GetAccountsChilds(string term, string parent);
        bool IsMassive();
        AccountEntity GetAccountParent();
    }
}
