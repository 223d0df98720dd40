using System.Threading.Tasks;
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Base.Infraestructure.DTO.Request.Order;
using Infraestructure.Base.DTO.Response;

namespace Base.Infraestructure.Repositories.WS
{
    public interface IWebCheckOutPaymentRepository
    {
        Task<ResponseDTO<object>> CreatePayment(WebCheckOutPaymentRequestDto request, string productName, string version);
        Task<ResponseDTO<PaymentStatusResponseDTO>> IsPaymentMade(string domumentNumber);
    }
}
