/*
 * Reads and updates order rows, finding the newest order by its Date.
 */
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    public class OrderRepository : BaseCRUDRepository<OrderEntity>, IOrderRepository
    {
        public OrderRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }


        public OrderEntity GetLastOrder()
        {
            OrderEntity entity = null;

            lock (Locker)
            {
                // Sorts all orders by Date, newest first, and takes the first one, so an empty
                // table gives null; for equal dates SQL does not fix which row comes first.
                entity = Table.OrderByDescending(x => x.Date).FirstOrDefault();
            }

            return entity;
        }

        public void UpdateOrder(OrderEntity entity)
        {
            Update(entity);
        }
    }
}
