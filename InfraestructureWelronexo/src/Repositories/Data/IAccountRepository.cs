using System.Collections.Generic;
using Infraestructure.Welronexo.Entities;

namespace Infraestructure.Welronexo.Repositories.Data
{
    public interface IAccountRepository
    {
        AccountEntity GetByCode(string childCode);
        void ReplaceAll(List<AccountEntity> accounts);
    }
}
