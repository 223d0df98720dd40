using System.Threading.Tasks;
using Base.Infraestructure.DTO.Application;
using Infraestructure.Base.DTO.Response;

namespace Base.Infraestructure.Repositories.WS
{
    public interface IWsApplicationRepository
    {
        Task<ResponseDTO<VerifyNitResponseDTO>> VerifyNitAsync(VerifyNitRequestDTO request);
    }
}
