/*
 * Card payment data as public fields: number, holder name and document, code, expiry, the Differed
 * value, order number, NIT and document type.
 */
namespace Domain.Cemento.Request.Payment
{
    public class PaymentRequestModel
    {
        public string CardNumber;
        public string CardHolderName;
        public string CardHorlderDocument;
        public string CardCode;
        public string CardExpDate;
        public string Differed;
        public string OrderNumber;
        public string Nit;
        public string DocumentType;

    }
}
