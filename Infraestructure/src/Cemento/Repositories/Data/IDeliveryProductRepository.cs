using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IDeliveryProductRepository : IBaseCRUDRepository<DeliveryProductEntity>
    {
        void DeleteById(int id);
    }
}
