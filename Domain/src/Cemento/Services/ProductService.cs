/*
 * Reads an account's product catalog from repositories and maps entities into models with
 * AutoMapper. GetProducts and GetProductsByCategory load products, then query presentations for
 * each product and, for combo products, combo items for each presentation. One call therefore
 * makes one presentation query per product plus one combo query per combo presentation. Counts and
 * categories come straight from the product repository. FindComboByPresentation and
 * FindProductByPresentation start from a presentation code instead, and DeleteProducts clears all
 * three stores.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Enum;
using Domain.Cemento.Models;
using Domain.Models;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Repositories.Data;
using Infraestructure.Entities;
using Infraestructure.Repositories.Data;
using System.Collections.Generic;

namespace Domain.Cemento.Services
{
    public class ProductService : IProductService
    {
        private IProductRepository _productRepository;
        private IPresentationRepository _presentationRepository;
        private IComboItemRepository _comboItemRepository;
        private IMapper _mapper;

        public ProductService(IProductRepository productRepository, IPresentationRepository presentationRepository,
            IComboItemRepository comboItemRepository,IMapperDependency mapperDependency)
        {
            _productRepository = productRepository;
            _presentationRepository = presentationRepository;
            // The mapper is fetched once from the dependency and reused by every method.
            _mapper = mapperDependency.GetMapper();
            _comboItemRepository = comboItemRepository;
        }

        /// <summary>
        /// Clears products, then presentations, then combo items as separate calls. If one call
        /// throws, the calls after it do not run.
        /// </summary>
        public void DeleteProducts()
        {
            _productRepository.DeleteAll();
            _presentationRepository.DeleteAll();
            _comboItemRepository.DeleteAll();
        }

        #region Methods

        /// <summary>
        /// Returns null when the repository returns null. An empty result gives a model with an
        /// empty Products list, so callers must handle both cases.
        /// </summary>
        public ProductListModel GetProducts(string accountClientCode)
        {
            ProductListModel productListModel = null;

            List<ProductEntity> productEntities = _productRepository.GetProducts(accountClientCode);

            if (productEntities != null)
            {
                List<ProductModel> products = _mapper.Map<List<ProductModel>>(productEntities);

                foreach (var product in products)
                {
                    // Presentations are fetched by the mapped model's Id, so the entity-to-model
                    // mapping must carry the product id across.
                    List<PresentationEntity> presentacionEntities = _presentationRepository.GetPresentationsByProductId(product.Id);

                    product.presentaciones = _mapper.Map<List<PresentationModel>>(presentacionEntities);

                    //Get items of product
                    if (product.IsCombo)
                    {
                        // Only combo products get Combo filled on their presentations, keyed by
                        // each presentation's codigo. A combo with 3 presentations makes 3 combo
                        // repository calls.
                        foreach (var presentation in product.presentaciones)
                        {
                            List<ComboItemEntity> comboitems = _comboItemRepository.GetComboByPresenId(presentation.codigo);
                            presentation.Combo = _mapper.Map<List<ComboItemModel>>(comboitems);

                        }

                    }
                }

                // The list model is built only after every product has been enriched, so callers
                // never see a partly filled catalog.
                productListModel = new ProductListModel();
                productListModel.Products = products;
            }

            return productListModel;
        }

        /// <summary>
        /// Same flow as GetProducts, with the product query narrowed to one category. Null and
        /// empty results behave the same way.
        /// </summary>
        public ProductListModel GetProductsByCategory(string accountClientCode, CategoryProductEnum category)
        {
            ProductListModel productListModel = null;

            List<ProductEntity> productEntities = _productRepository.GetProductsByCategory(accountClientCode,category);

            if (productEntities != null)
            {
                List<ProductModel> products = _mapper.Map<List<ProductModel>>(productEntities);

                foreach (var product in products)
                {

                    List<PresentationEntity> presentacionEntities = _presentationRepository.GetPresentationsByProductId(product.Id);
                    product.presentaciones = _mapper.Map<List<PresentationModel>>(presentacionEntities);

                    //Get items of product
                    if (product.IsCombo)
                    {
                        foreach (var presentation in product.presentaciones)
                        {
                            List<ComboItemEntity> comboitems = _comboItemRepository.GetComboByPresenId(presentation.codigo);
                            presentation.Combo = _mapper.Map<List<ComboItemModel>>(comboitems);

                        }

                    }
                }

                productListModel = new ProductListModel();
                productListModel.Products = products;
            }

            return productListModel;
        }
        /// <summary>
        /// The count comes from the repository without loading or mapping any product.
        /// </summary>
        public int GetProductsCount(string accountClientCode)
        {
            return _productRepository.GetProductsCount(accountClientCode);
        }
        /// <summary>
        /// Category count is delegated the same way, with no products loaded.
        /// </summary>
        public int GetProductsByCategoryCount(string accountClientCode, CategoryProductEnum category)
        {
            return _productRepository.GetProductsByCategoryCount(accountClientCode, category);
        }
        /// <summary>
        /// Categories are returned as the repository gives them, with no mapping step.
        /// </summary>
        public List<CategoryProductEnum> GetCategories(string accountClientCode)
        {
            return _productRepository.GetCategories(accountClientCode);
        }

        /// <summary>
        /// Maps combo items for one presentation code using the same repository query GetProducts
        /// uses. No product or presentation is loaded.
        /// </summary>
        public List<ComboItemModel> FindComboByPresentation(long presentationCode)
        {
            List<ComboItemEntity> comboitems = _comboItemRepository.GetComboByPresenId(presentationCode);
            return _mapper.Map<List<ComboItemModel>>(comboitems);
        }

        /// <summary>
        /// Resolves a product in two steps: the presentation by code (converted to string), then
        /// the product by that presentation's ProductId. The returned model has no presentations or
        /// combo items attached.
        /// </summary>
        public ProductModel FindProductByPresentation(long presentationCode)
        {
            ProductModel product = null;
            //First We find the product id
            PresentationEntity presentationEntity = _presentationRepository.GetByCode(presentationCode.ToString());

            // With no matching presentation there is no ProductId to follow, so the method returns
            // null.
            if (presentationEntity !=null)
            {
                ProductEntity productEntity = _productRepository.GetProductById(presentationEntity.ProductId);
                product = _mapper.Map<ProductModel>(productEntity);
            }

            return product;
        }
        #endregion

    }
}
