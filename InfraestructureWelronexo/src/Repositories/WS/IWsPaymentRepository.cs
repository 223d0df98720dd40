using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Welronexo.DTO.Request.Payment;
using Infraestructure.Welronexo.DTO.Response.Payment;

namespace Infraestructure.Welronexo.Repositories.WS
{
    public interface IWsPaymentRepository
    {
        Task<ResponsePaging<List<InvoiceResponseDTO>>> GetInvoices(InvoiceRequestDTO request, string page);
        Task<ResponseDTO<string>> GetUrlInvoicePDF(string invoiceID);
    }
}
