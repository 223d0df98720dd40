using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Welronexo.Entities;

namespace Infraestructure.Welronexo.Repositories.Data
{
    /// <summary>
    /// Proyectos welronexo guardados localmente, para buscarlos por código sin ir al servicio.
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
        /// Deja en la tabla solo los proyectos dados.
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
