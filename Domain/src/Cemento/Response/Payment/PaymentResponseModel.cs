/*
 * Card payment outcome as public fields. It holds response and approval codes, transaction and
 * PlacetoPay ids, invoice number, and amount and tax as doubles. It also holds the payer's name,
 * company and contact data, bank details, and an integer OperationState.
 */
namespace Domain.Cemento.Response.Payment
{
    public class PaymentResponseModel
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
