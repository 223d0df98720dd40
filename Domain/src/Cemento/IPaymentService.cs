using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Cemento.Request.Payment;
using Domain.Cemento.Response.Payment;

namespace Domain.Cemento
{
    public interface IPaymentService
    {
        Task<List<InvoiceResponseModel>> GetInvoices(InvoiceRequestModel request, int page);
        Task<string> GetUrlInvoicePDF(string invoiceID);
    }
}
