using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Cemento.DTO;
using Infraestructure.Cemento.DTO.Request;
using Infraestructure.Cemento.DTO.Request.OrderDetail;
using Infraestructure.Cemento.DTO.Response;
using Infraestructure.Cemento.DTO.Response.OrderDetail;
using Infraestructure.DTO.Request;
using Infraestructure.DTO.Request.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Request.MinimumOrder.VehicleGrouping;
using Infraestructure.DTO.Request.OrderDetail;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.GetOrder;
using Infraestructure.DTO.Response.MinimumOrder.PromiseOrigin;
using Infraestructure.DTO.Response.MinimumOrder.VehicleGrouping;
using Infraestructure.DTO.Response.OrderDetail;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWsOrderRepository
    {
        Task<PromiseAndPricesResponseDTO> GetPromiseAndPricesAsync(PromiseAndPricesRequestDTO request);
        Task<ModifyOrderResponseDTO> ModifyOrderAsync(PromiseAndPricesResponseDTO request);
        Task<ModifyOrderResponseDTO> CancelOrderAsync(CancelOrderRequestDTO request);
        Task<List<InfoOrderResponseDTO>> GetInfoOrdersAsync(GetInfoOrderRequestDTO request);
        Task<List<GetOrderDetailResponseDTO>> GetOrderDetailAsync(GetGetOrderDetailRequestDTO requestModel);
        Task<ResponseDTO<GetReferalResponseDTO>> GetReferalOrder(GetReferalRequestDTO requestModel);
        Task<ConsultGPSContract> GetOrderDetailGpsAsync(ConsultTramaRequestDTO request);
        Task<AddOrderResponseDTO> InserOrderAsync(AddOrderRequestDTO orderDTO);
        Task<bool> ValidateIfShowsAgendaButton(AddOrderRequestDTO orderDTO);
        Task<List<HolidaysDTO>> GetHoliday();
        Task<bool> GetMinSizeActive(string endPointMinSizeActive, string baseUrl);
        Task<PromiseOriginResponseDTO> GetPromiseOrigin(PromiseOriginRequestDTO requestDTO);
        Task<List<VehicleGroupingResponseDTO>> GetVehicleGrouping(VehicleGroupingRequestDTO requestDTO);
        Task<List<PayConditionDTO>> GetPayConditionsAsync();
    }
}
