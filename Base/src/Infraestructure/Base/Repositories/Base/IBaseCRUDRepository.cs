using System.Collections.Generic;

namespace Infraestructure.Base.Repositories.Base
{
    /// <summary>
    /// Table operations every local data repository offers.
    /// </summary>
    public interface IBaseCRUDRepository<T>
    {
        int Insert(T entity);
        int Insert(IEnumerable<T> entities);
        List<T> GetAll();
        int DeleteAll();
    }
}
