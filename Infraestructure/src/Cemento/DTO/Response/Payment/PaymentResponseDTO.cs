/*
 * Holds the result of a card payment as public fields: response and approval codes, the
 * transaction id and PlacetoPayId, the invoice and description, amount and tax as doubles, payer
 * name, company, address and contact data, bank currency, franchise, bank name and an integer
 * operation state.
 */
namespace Infraestructure.Cemento.DTO.Response.Payment
{
    public class PaymentResponseDTO
    {
        public string ResponseCode;

        public string ApprovalCode;

        public string ResponseTransactionId;

        public string PlacetoPayId;

        public string InvoiceNumber;

        public string Description;

        public double Amount;

        public double Tax;

        public string FirstName;

        public string LastName;

        public string Company;

        public string Address;

        public string City;

        public string State;

        public string ZipCode;

        public string Country;

        public string Phone;

        public string Fax;

        public string Email;

        public string BankCurrency;

        public string Franchise;

        public string BankName;

        public int OperationState;
    }
}
