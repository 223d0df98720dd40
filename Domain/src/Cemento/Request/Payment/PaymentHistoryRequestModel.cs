/*
 * Payment history query keyed by account NIT and client code, held as public fields.
 */
namespace Domain.Cemento.Request.Payment
{
    public class PaymentHistoryRequestModel
    {
        public string AccountNIT;
        public string ClientCode;
    }
}
