using System.Threading.Tasks;
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Domain.Request.Payment;

namespace Domain.Services
{
    public interface IWebCheckOutPaymentService
    {
        ShowMessageHandler ShowMessage { get; set; }
        // Order payments pass two arguments, so the invoice flag defaults to false.
        Task<string> CreatePayment(PlaceToPayRequest order, WebCheckOutPaymentAccountRequest account, bool isPaymentInvoice = false);
        Task<bool> PaymentMade(string documentNumber);
    }
}
