using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Cemento.DTO.Request.Payment;
using Infraestructure.Cemento.DTO.Response.Payment;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWsPaymentRepository
    {
        Task<PaymentHistoryResponseDTO> GetPaymentHistory(PaymentHistoryRequestDTO request);
        Task<ResponsePaging<List<InvoiceResponseDTO>>> GetInvoices(InvoiceRequestDTO request, string page);
        Task<ResponseDTO<string>> GetUrlInvoicePDF(string invoiceID);
    }
}
