/*
 * Serves product rows filtered by the owning account's client code, optionally also by category,
 * as lists, as counts or as the distinct set of categories, and fetches a single product by id.
 * Every query runs while holding the shared Locker, so these reads are serialized with other work
 * guarded by the same lock. The list methods and the count methods filter in the same way, so a
 * count matches the length of the matching list for the same arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Common.Enum;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    public class ProductRepository : BaseCRUDRepository<ProductEntity>, IProductRepository
    {
        public ProductRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        #region Consultas publicas

        public List<ProductEntity> GetProducts(string accountClientCode)
        {
            List<ProductEntity> MaterialsNotFinished = null;

            lock (Locker)
            {
                TableQuery<ProductEntity> query = Table.Where(x => x.AccountClientCode == accountClientCode);
                // The count runs before the select, so a client with no products gets null rather
                // than an empty list, and callers must check for null.
                if((query != null) && (query.Count() > 0))
                    MaterialsNotFinished = query.ToList();
            }

            return MaterialsNotFinished;
        }

        public List<ProductEntity> GetProductsByCategory(string accountClientCode, CategoryProductEnum category)
        {
            List<ProductEntity> MaterialsNotFinished = null;

            lock (Locker)
            {
                // A row must match both the client code and the category to be included.
                TableQuery<ProductEntity> query = Table.Where(x => x.AccountClientCode == accountClientCode && x.Categoria == category);
                // Keeps the same null-on-empty rule as GetProducts, here for the client and
                // category pair.
                if ((query != null) && (query.Count() > 0))
                    MaterialsNotFinished = query.ToList();
            }

            return MaterialsNotFinished;
        }

        public int GetProductsCount(string accountClientCode)
        {
            var result = 0;

            lock (Locker)
            {
                TableQuery<ProductEntity> query = Table.Where(x => x.AccountClientCode == accountClientCode);
                // With no matching rows the count is 0, the same value result starts with.
                if (query != null)
                    result = query.Count();
            }

            return result;
        }

        public int GetProductsByCategoryCount(string accountClientCode, CategoryProductEnum category)
        {
            var result = 0;

            lock (Locker)
            {
                TableQuery<ProductEntity> query = Table.Where(x => x.AccountClientCode == accountClientCode && x.Categoria == category);
                if (query != null)
                    result = query.Count();
            }

            return result;
        }

        public List<CategoryProductEnum> GetCategories(string accountClientCode)
        {
            var categories = new List<CategoryProductEnum>();

            lock (Locker)
            {
                // Distinct keeps each category once; for example, three products spread over two
                // categories give a two-item list.
                var query = Table.Where(x => x.AccountClientCode == accountClientCode)
                       .Select(t => t.Categoria).Distinct();

                // Unlike GetProducts, a client with no products gives an empty list here, not
                // null.
                if (query != null)
                    categories = query.ToList();
            }

            return categories;
        }

        public ProductEntity GetProductById(int productId)
        {
            lock (Locker)
            {
                // Returning inside the lock still releases it, and an id with no product gives
                // null.
                return Table.Where(x => x.Id == productId).FirstOrDefault();
            }
        }


        #endregion
    }
}
