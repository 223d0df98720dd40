using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IOrderRepository : IBaseCRUDRepository<OrderEntity>
    {
        OrderEntity GetLastOrder();
        void UpdateOrder(OrderEntity entity);
    }
}
