using System.Collections.Generic;
using Common.Enum;
using Domain.Cemento.Models;
using Domain.Models;

namespace Domain.Cemento.Services
{
    public interface IProductService
    {
        void DeleteProducts();
        ProductListModel GetProducts(string accountClientCode);
        ProductListModel GetProductsByCategory(string accountClientCode, CategoryProductEnum category);
        int GetProductsCount(string accountClientCode);
        List<CategoryProductEnum> GetCategories(string accountClientCode);
        List<ComboItemModel> FindComboByPresentation(long presentationCode);
    }
}
