/*
 * Looks up presentation rows either by a code column through raw SQL or by product id through the
 * typed table query, each inside the shared Locker.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    public class PresentationRepository : BaseCRUDRepository<PresentationEntity>, IPresentationRepository
    {
        public PresentationRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        #region Consultas publicas

        public PresentationEntity GetByCode(string code)
        {
            PresentationEntity parentEntity = null;
            lock (Locker)
            {
                var txtSql = string.Empty;

                // The ? placeholder binds codeToFind as a parameter, and the code is compared as
                // given, with no trimming or case change.
                txtSql = string.Format(@"SELECT * FROM Presentation WHERE codigo = ?");

                // Formatting with {0} gives the code's string form; a null code becomes an empty
                // string instead of throwing.
                var codeToFind = string.Format("{0}", code);
                // FirstOrDefault yields null when no row matches and the first row when several
                // share the code.
                parentEntity = DataContext.Query<PresentationEntity>(txtSql, codeToFind).FirstOrDefault();
            }
            return parentEntity;
        }

        public List<PresentationEntity> GetPresentationsByProductId(int productId)
        {
            List<PresentationEntity> presentations = null;
            
            lock (Locker)
            {
                // A product with no presentations yields an empty list, not null.
                presentations = Table.Where(x => x.ProductId == productId).ToList();
            }

            return presentations;
        }

        #endregion
    }
}
