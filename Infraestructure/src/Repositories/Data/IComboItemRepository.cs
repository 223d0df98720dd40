using System.Collections.Generic;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Entities;

namespace Infraestructure.Repositories.Data
{
    public interface IComboItemRepository : IBaseCRUDRepository<ComboItemEntity>
    {
        List<ComboItemEntity> GetComboByPresenId(long productId);
    }
}
