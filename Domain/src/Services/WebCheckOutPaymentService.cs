/*
 * Starts a web checkout payment and checks its outcome, using the current user as buyer and the
 * order for amount, reference and details. CreatePayment builds a one-time reference and a return
 * URL and sends them to the payment repository. It then returns the data the repository sends
 * back, or throws. PaymentMade looks up a document's payment state and reports it through the
 * ShowMessage handler. Callers must assign that handler before calling PaymentMade, because it is
 * invoked directly.
 */
using Base.Infraestructure.DTO.PaymentPlaceToPay;
using Common.Cemento.Resources;
using Domain.Request.Payment;
using Infraestructure.Base.Repositories.Data;
using Infraestructure.Repositories.WS;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Base.Exceptions;
using Infraestructure.Base.DTO.Response;
using Constants.Base;
using Base.Infraestructure.Repositories.WS;
using Base.Infraestructure.DTO.Request.Order;
using Infraestructure.Base.Entities;

namespace Domain.Services
{
    public class WebCheckOutPaymentService : IWebCheckOutPaymentService
    {
        private IUserRepository _userRepository;
        private IWebCheckOutPaymentRepository _webCheckOutPaymentRepository;

        /// <summary>
        /// The UI supplies this handler. PaymentMade invokes it without a null check, so an
        /// unassigned handler throws there.
        /// </summary>
        public ShowMessageHandler ShowMessage { get; set; }

        public WebCheckOutPaymentService(IUserRepository userRepository, IWebCheckOutPaymentRepository webCheckOutPaymentRepository)
        {
            _userRepository = userRepository;
            _webCheckOutPaymentRepository = webCheckOutPaymentRepository;
        }

        public async Task<string> CreatePayment(PlaceToPayRequest order, WebCheckOutPaymentAccountRequest account, bool isPaymentInvoice)
        {
            // A new GUID in its default text form starts with 8 + 1 + 4 + 1 + 4 + 1 + 4 = 23
            // characters, so the first three hyphens are kept. The second format argument is an
            // empty string.
            var reference = string.Format(CementoConstants.PayReference, Guid.NewGuid().ToString().Substring(0, 23), string.Empty);
            // With the custom tab active, the return address uses an app scheme. Otherwise it is
            // an HTTPS page. In both cases the reference is the last path segment.
            var returnUrl = GlobalConfig.IsCustomTabActive
                ? string.Format("{0}://{1}/{2}/{3}", "orderapp", "portal.example", "payment-status-app", reference)
                : string.Format("{0}/{1}", "https://portal.example/payment-status-app", reference);

            var payment = SetBuyer();

            var generalPayment = SetPaymentInfo(order, reference, isPaymentInvoice);

            var request = new WebCheckOutPaymentRequestDto
            {
                Account = account,
                Buyer = payment,
                IpAddress = order.IpAddress,
                Payment = generalPayment,
                RedirectUrl = returnUrl,
                IsApp = true
            };

            var result = await _webCheckOutPaymentRepository.CreatePayment(request, order.Device, order.Version);

            // A header code of 200 with data returns the data as text. A 200 with no data throws
            // PayNotFound, and any other code throws with the header's message.
            if (result.Header.Code == 200)
            {
                if (result.Data != null)
                {
                    return result.Data.ToString();
                }
                throw new WsControlledErrorException(CementoConstants.PayNotFound);
            }
            else
            {
                throw new GeneralException(result.Header.Message);
            }
        }

        public async Task<bool> PaymentMade(string documentNumber)
        {
            var response = await _webCheckOutPaymentRepository.IsPaymentMade(documentNumber);

            // The null-conditional reads mean a missing Data matches none of these states and
            // falls through to the null check. For states 6, 3 and 7 the method returns whatever
            // the handler returns for the pending advice.
            if (response.Data?.TransactionState == 6 || response.Data?.TransactionState == 3 || response.Data?.TransactionState == 7)
            {
                return await ShowMessage(CementoConstants.PayPendingAdvice, true);
            }

            if (response.Data is null)
            {
                // No payment data for the document gives true without showing a message.
                return true;
            }

            // Every other state shows the payment-done message and returns false, whatever the
            // handler answers.
            await ShowMessage(CementoConstants.PaymentDone, false);

            return false;
        }

        private WebCheckOutPaymentGeneralRequest SetPaymentInfo(PlaceToPayRequest order, string reference, bool isPaymentInvoice)
        {
            var amount = new WebCheckOutPaymentAmountRequest
            {
                Currency = CementoConstants.PayCurrency,
                Total = order.TotalPrice
            };

            var generalPayment = new WebCheckOutPaymentGeneralRequest
            {
                Amount = amount,
                Detail = SetDetailPayment(order),
                Reference = reference,
                Description = isPaymentInvoice ? CementoConstants.PayInvoiceDescription : CementoConstants.PayDescription + "-" + order.OrderNumber,
                ServiceCode = isPaymentInvoice ? CementoConstants.PayServiceInvoiceCode : CementoConstants.PayServiceCode,
                Society = CementoConstants.PaySociety
            };

            return generalPayment;
        }

        private List<WebCheckOutPaymentDetailRequest> SetDetailPayment(PlaceToPayRequest order)
        {
            var dealerPayment = new WebCheckOutPaymentDetailRequest
            {
                DocumentNumber = order.OrderNumber,
                Value = order.TotalPrice.ToString()
            };

            return new List<WebCheckOutPaymentDetailRequest> { dealerPayment };
        }

        private WebCheckOutPaymentBuyerRequest SetBuyer()
        {
            // Buyer fields are read straight from the current user, so a missing user fails here
            // before any payment request is sent.
            UserEntity user = _userRepository.GetCurrentUser();
            var payer = new WebCheckOutPaymentBuyerRequest
            {
                Document = user.DocumentNumber,
                DocumentType = CementoConstants.PayDocumentType,
                Email = user.Email,
                Mobile = user.Phone,
                Name = user.Name,
                Surname = user.LastName
            };

            return payer;
        }
    }
}
