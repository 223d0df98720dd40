using System.Collections.Generic;

namespace Base.Infraestructure.DTO.PaymentPlaceToPay
{
    /// <summary>
    /// Body of the web checkout payment: who pays, for which account, what and where to return.
    /// </summary>
    public class WebCheckOutPaymentRequestDto
    {
        public WebCheckOutPaymentAccountRequest Account { get; set; }
        public WebCheckOutPaymentBuyerRequest Buyer { get; set; }
        public string IpAddress { get; set; }
        public WebCheckOutPaymentGeneralRequest Payment { get; set; }
        public string RedirectUrl { get; set; }
        public bool IsApp { get; set; }
    }

    public class WebCheckOutPaymentAccountRequest
    {
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string AccountNIT { get; set; }
        public string AccountParentCode { get; set; }
    }

    public class WebCheckOutPaymentBuyerRequest
    {
        public string Document { get; set; }
        public string DocumentType { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
    }

    public class WebCheckOutPaymentGeneralRequest
    {
        public WebCheckOutPaymentAmountRequest Amount { get; set; }
        public List<WebCheckOutPaymentDetailRequest> Detail { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public string ServiceCode { get; set; }
        public string Society { get; set; }
    }

    public class WebCheckOutPaymentAmountRequest
    {
        public string Currency { get; set; }
        public double Total { get; set; }
    }

    /// <summary>
    /// A document paid and its value, as text.
    /// </summary>
    public class WebCheckOutPaymentDetailRequest
    {
        public string DocumentNumber { get; set; }
        public string Value { get; set; }
    }
}
