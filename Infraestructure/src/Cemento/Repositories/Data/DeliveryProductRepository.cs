/*
 * Reads and deletes delivery product rows in the SQLite store, picking them by order id or by row
 * id, with each access made while holding the shared Locker from the base repository.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    public class DeliveryProductRepository : BaseCRUDRepository<DeliveryProductEntity>, IDeliveryProductRepository
    {
        public DeliveryProductRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        #region Consultas publicas

        public List<DeliveryProductEntity> GetDeliveryProductsByOrderId(int orderId)
        {
            List<DeliveryProductEntity> deliveryProducts = null;

            lock (Locker)
            {
                // An order with no delivery products gives an empty list, while deliveryProducts
                // stays null only if the query itself is null.
                TableQuery<DeliveryProductEntity> query = Table.Where(x => x.OrderId == orderId);
                if (query != null)
                    deliveryProducts = query.ToList();
            }

            return deliveryProducts;
        }

        public void DeleteById(int id)
        {
            lock (Locker)
            {
                // Removes every row whose Id matches; an id with no row leaves the table
                // unchanged.
                Table.Delete(x => x.Id == id);
            }
        }


        #endregion
    }
}
