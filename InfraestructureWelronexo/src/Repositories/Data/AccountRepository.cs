using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Welronexo.Entities;

namespace Infraestructure.Welronexo.Repositories.Data
{
    /// <summary>
    /// Welronexo projects stored locally, to look them up by code without the service.
    /// </summary>
    public class AccountRepository : BaseCRUDRepository<AccountEntity>, IAccountRepository
    {
        public AccountRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        public AccountEntity GetByCode(string childCode)
        {
            lock (Locker)
                return Table.Where(a => a.ChildCode == childCode).FirstOrDefault();
        }

        /// <summary>
        /// Leaves only the given projects in the table.
        /// </summary>
        public void ReplaceAll(List<AccountEntity> accounts)
        {
            lock (Locker)
            {
                DataContext.RunInTransaction(() =>
                {
                    DataContext.DeleteAll<AccountEntity>();
                    DataContext.InsertAll(accounts);
                });
            }
        }
    }
}
