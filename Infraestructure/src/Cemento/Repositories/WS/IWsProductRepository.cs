using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Base.Entities;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.Entities;
using Infraestructure.DTO.Response;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWsProductRepository
    {
        Task<IList<CategoryProductResponseDTO>> GetAllByAccountAsync(AccountEntity accountParent, AccountEntity account, UserEntity user, DeviceEntity device);
        Task<List<ProductWithDateResponseDTO>> GetDeliveryDateV3Async(List<ProductForRequestDateDTO> products);
        Task<List<ProductWithPriceResponseDTO>> GetProductPriceV3Async(List<ProductForRequestPriceDTO> products);
    }
}
