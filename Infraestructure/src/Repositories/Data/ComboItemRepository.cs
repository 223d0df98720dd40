/*
 * Reads ComboItem rows from the local SQLite table, holding the shared data lock while the query
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Entities;

namespace Infraestructure.Repositories.Data
{
    public class ComboItemRepository: BaseCRUDRepository<ComboItemEntity>, IComboItemRepository
    {
        public ComboItemRepository(ISQLiteConnectionDependency sqliteConnection) :
            base(sqliteConnection)
        {
        }

        public List<ComboItemEntity> GetComboByPresenId(long productId)
        {
            List<ComboItemEntity> listCombo = null;
            // Takes the lock object owned by BaseDataRepository, so this read cannot overlap other
            // code that locks on it.
            lock (BaseDataRepository.Locker)
            {
                // ToList runs the query while the lock is still held; with no matching rows the
                // result is an empty list, not null.
                listCombo = Table.Where(x => x.PresentationCod == productId).ToList();
            }
            return listCombo;
        }
    }
}
