/*
 * Queries the cement product catalogue for an account, then delivery dates and prices for chosen
 * products. GetAllByAccountAsync builds its request from the parent and child accounts. The two V3
 * methods post the caller's product list directly. Each method reads the cement token at call
 * time, uses a disposable ApiClient, and returns the list that POSTAsyncExec deserializes; all
 * three go to placeorders paths on the same host.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.Base.Networking;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Cemento.DTO;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.Entities;
using Infraestructure.Cemento.Networking;
using Infraestructure.Cemento.Repositories.WS;
using Infraestructure.DTO.Response;

namespace Infraestructure.Cemento.Repositories.WS
{
    /// <summary>
    /// Shares the constructor pattern of the order and payment repositories: the base class
    /// receives network, mapper and TLS, and the fields hold preferences and the token source.
    /// </summary>
    public class WsProductRepository : WsBaseRepository, IWsProductRepository
    {
        private IUserPreferencesDependency _userPreferences;
        private ITokenRepository _infoTokenRepository;

        public WsProductRepository(INetworkDependency networkDependency,
                                     IMapperDependency mapperDependency,
                                     IUserPreferencesDependency userPreferences,
                                     ITokenRepository infoTokenRepository,
                                      ITlsClientHandler tlsClientHandler)
            : base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        /// <summary>
        /// Returns the account's products grouped by category, as read from
        /// CategoryProductResponseDTO.
        /// </summary>
        public async Task<IList<CategoryProductResponseDTO>> GetAllByAccountAsync(AccountEntity accountParent, AccountEntity account, Infraestructure.Base.Entities.UserEntity user, DeviceEntity device)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            // The request comes only from accountParent and account, through
            // AccountProductsRequestDTO's constructor.
            AccountProductsRequestDTO request = new AccountProductsRequestDTO(accountParent, account);
            // This empty list is overwritten by the awaited result, so a null deserialized
            // response is returned as null, not as an empty list.
            List<CategoryProductResponseDTO> response = new List<CategoryProductResponseDTO>();
            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<List<CategoryProductResponseDTO>>("col/cement/placeorders//api/Products/GetProductsByCategory", request, token, true);
            }
            return response;
        }


        /// <summary>
        /// Posts the caller's product list as it is, so an empty list is still sent as a request.
        /// </summary>
        public async Task<List<ProductWithDateResponseDTO>> GetDeliveryDateV3Async(List<ProductForRequestDateDTO> products)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            // As in GetAllByAccountAsync, the initial empty list does not survive the assignment
            // below.
            List<ProductWithDateResponseDTO> response = new List<ProductWithDateResponseDTO>();

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsyncExec<List<ProductWithDateResponseDTO>>("col/cement/placeorders//api/Products/GetDates", products, token, true);
            }
            return response;
        }

        /// <summary>
        /// Price counterpart of GetDeliveryDateV3Async with the same call shape; only the request
        /// and response element types and the versioned ConsultProductPrice path differ.
        /// </summary>
        public async Task<List<ProductWithPriceResponseDTO>> GetProductPriceV3Async(List<ProductForRequestPriceDTO> products)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            List<ProductWithPriceResponseDTO> response = new List<ProductWithPriceResponseDTO>();

            using (ApiClient client = new ApiClient("https://api.orderportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Returns one priced entry type per the service's reply; the method does no
                // matching between the sent products and the returned ones.
                response = await client.POSTAsyncExec<List<ProductWithPriceResponseDTO>>("col/cement/placeorders//api/Products/v0/ConsultProductPrice", products, token, true);
            }
            return response;
        }
    }
}
