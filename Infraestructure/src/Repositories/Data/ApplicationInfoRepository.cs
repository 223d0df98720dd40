using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Base;

namespace Infraestructure.Repositories.Data
{
    /// <summary>
    /// Portal applications kept on the device, one row per application identifier.
    /// </summary>
    public class ApplicationInfoRepository : BaseCRUDRepository<ApplicationInfoEntity>, IApplicationInfoRepository
    {
        public ApplicationInfoRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        /// <summary>
        /// Null when the application was never stored.
        /// </summary>
        public ApplicationInfoEntity GetByIdentifier(string applicationIdentifier)
        {
            lock (Locker)
            {
                return DataContext.Find<ApplicationInfoEntity>(applicationIdentifier);
            }
        }

        /// <summary>
        /// Replaces the stored row of the same application identifier.
        /// </summary>
        public void Upsert(ApplicationInfoEntity entity)
        {
            lock (Locker)
            {
                DataContext.InsertOrReplace(entity);
            }
        }
    }
}
