using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Base;

namespace Infraestructure.Base.Repositories.Data
{
    /// <summary>
    /// Keeps the signed-in user; the table holds one row per session.
    /// </summary>
    public class UserRepository : BaseCRUDRepository<UserEntity>, IUserRepository
    {
        public UserRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        public UserEntity GetCurrentUser()
        {
            lock (Locker)
            {
                return Table.FirstOrDefault();
            }
        }
    }
}
