/*
 * Holds card and order data for a card payment as public fields, with card number, code and expiry
 * all as strings.
 */
namespace Infraestructure.Cemento.DTO.Request.Payment
{
    public class PaymentRequestDTO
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
