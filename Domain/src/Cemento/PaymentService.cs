/*
 * Maps each domain request to a repository DTO with AutoMapper, awaits the web-service repository,
 * and maps the result back. Invoice paging keeps the last known page count in an instance field,
 * so whether a page is rejected depends on earlier GetInvoices calls on the same instance. The PDF
 * lookup returns the repository's Data string or throws with the service's message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Exceptions;
using Domain.Cemento.Request.Payment;
using Domain.Cemento.Response.Payment;
using Infraestructure.Cemento.DTO.Request.Payment;
using Infraestructure.Cemento.DTO.Response.Payment;
using Infraestructure.Cemento.Repositories.WS;

namespace Domain.Cemento
{
    public class PaymentService : IPaymentService
    {
        private readonly IWsPaymentRepository _wsPaymentRepository;
        private readonly IMapper _mapper;
        
        /// <summary>
        /// Null until a GetInvoices call returns at least one invoice; from then on it holds that
        /// response's TotalPages for later calls.
        /// </summary>
        private int? _totalPages;

        public PaymentService(
            IWsPaymentRepository wsPaymentRepository,
            IMapperDependency mapperDependency)
        {
            _wsPaymentRepository = wsPaymentRepository;
            _mapper = mapperDependency.GetMapper();
        }
        
        public async Task<PaymentHistoryResponseModel> GetPaymentHistory(PaymentHistoryRequestModel request)
        {
            PaymentHistoryRequestDTO paymentHistoryRequestDTO = _mapper.Map<PaymentHistoryRequestDTO>(request);
            PaymentHistoryResponseDTO paymentHistoryResponseDTO = await _wsPaymentRepository.GetPaymentHistory(paymentHistoryRequestDTO);
            return _mapper.Map<PaymentHistoryResponseModel>(paymentHistoryResponseDTO);
        }
        
        public async Task<List<InvoiceResponseModel>> GetInvoices(InvoiceRequestModel request, int page)
        {
            InvoiceRequestDTO invoiceRequestDTO = _mapper.Map<InvoiceRequestDTO>(request);
            
            // Checked after mapping but before the web call: with _totalPages at 3, page 4 throws;
            // on the first call no page is rejected.
            if (_totalPages.HasValue && page > _totalPages)
            {
                throw new WsControlledErrorException("NoPageExist");
            }

            var listResponse = await _wsPaymentRepository.GetInvoices(invoiceRequestDTO, page.ToString());
            var invoices = _mapper.Map<List<InvoiceResponseModel>>(listResponse.Data);

            // An empty page leaves the earlier count in place instead of resetting it.
            if (invoices.Count > 0)
                _totalPages = listResponse.TotalPages;
            
            return invoices;
        }
        
        public async Task<string> GetUrlInvoicePDF(string invoiceID)
        {
            var response = await _wsPaymentRepository.GetUrlInvoicePDF(invoiceID);

            if (response.Data != null)
            {
                return response.Data;
            }
            
            // Prefers the header message and falls back to the top-level Message; the invoice ID
            // travels in the inner exception.
            throw new WSErrorException(response.Header?.Message ?? response.Message, new Exception($"InvoiceID: {invoiceID}"));
        }
    }
}
