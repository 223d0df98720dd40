using Base.Infraestructure.Entities;
using Common.Base.Enum;
using Infraestructure.Base.Repositories.Base;

namespace Base.Infraestructure.Repositories.Data
{
    public interface IUpdateDatesRepository : IBaseCRUDRepository<UpdateDateEntity>
    {
        void DeleteForUpdateDate(UpdateDatesEnum id);
        UpdateDateEntity GetForEnumId(UpdateDatesEnum id);
        void InsertOrUpdate(UpdateDateEntity model);
    }
}
