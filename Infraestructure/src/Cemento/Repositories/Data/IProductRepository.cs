using System.Collections.Generic;
using Common.Enum;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IProductRepository : IBaseCRUDRepository<ProductEntity>
    {
        List<ProductEntity> GetProducts(string accountClientCode);
        List<ProductEntity> GetProductsByCategory(string accountClientCode, CategoryProductEnum category);
        int GetProductsCount(string accountClientCode);
        int GetProductsByCategoryCount(string accountClientCode, CategoryProductEnum category);
        List<CategoryProductEnum> GetCategories(string accountClientCode);
        ProductEntity GetProductById(int productId);
    }
}
