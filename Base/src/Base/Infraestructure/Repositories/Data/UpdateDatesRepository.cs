/*
 * Tracks one row per UpdateDatesEnum kind in the UpdateDate table and looks rows up by the enum's
 * int value. InsertOrUpdate keeps one row per kind by updating Date when a row matches.
 * GetForEnumId reads that row back. DeleteForUpdateDate removes it, so a later GetForEnumId for
 * that kind returns null.
 */
using Base.Infraestructure.Entities;
using Common.Base.Dependencies.SQL;
using Common.Base.Enum;
using Infraestructure.Base.Repositories.Base;
using System.Linq;

namespace Base.Infraestructure.Repositories.Data
{
    public class UpdateDatesRepository : BaseCRUDRepository<UpdateDateEntity>, IUpdateDatesRepository
    {
        public UpdateDatesRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        /// <summary>
        /// Delete en los datos de acutalizacion la informacion de la actualizacion para su próxima acutlización
        /// </summary>
        public void DeleteForUpdateDate(UpdateDatesEnum id)
        {
            // Only the first matching row is removed, and the delete targets it by its Id.
            UpdateDateEntity updateDate = Table.Where(t => t.UpdateDate == (int)id).FirstOrDefault();
            if (updateDate != null)
            {
                Table.Delete(d => d.Id == updateDate.Id );
            }
        }

        public UpdateDateEntity GetForEnumId(UpdateDatesEnum id)
        {
            var model = Table.Where(t => t.UpdateDate == (int)id).FirstOrDefault();
            return model;
        }

        public void InsertOrUpdate(UpdateDateEntity model)
        {
            var dataToUpdate = Table.Where(t => t.UpdateDate == model.UpdateDate).FirstOrDefault();
            if (dataToUpdate != null)
            {
                // Only Date changes; the existing row keeps its Id and its kind.
                dataToUpdate.Date = model.Date;
                Update(dataToUpdate);
            }
            else
                Insert(model);
        }
    }
}
