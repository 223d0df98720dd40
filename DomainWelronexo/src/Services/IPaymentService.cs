using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Welronexo.Models.Request;
using Domain.Welronexo.Models.Response;

namespace Domain.Welronexo.Services
{
    public interface IPaymentService
    {
        Task<List<InvoiceResponseModel>> GetInvoices(InvoiceRequestModel request, int page);
        Task<string> GetUrlInvoicePDF(string invoiceID);
    }
}
