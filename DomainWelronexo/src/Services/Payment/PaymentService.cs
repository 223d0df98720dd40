using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Base.Exceptions;
using Domain.Welronexo.Models.Request;
using Domain.Welronexo.Models.Response;
using Infraestructure.Welronexo.DTO.Request.Payment;
using Infraestructure.Welronexo.Repositories.WS;

namespace Domain.Welronexo.Services.Payment
{
    /// <summary>
    /// Welronexo invoices. Each instance keeps the page count of the last query that had
    /// results.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        private readonly IWsPaymentRepository _wsPaymentRepository;
        private readonly IMapper _mapper;
        private int? _totalPages;

        public PaymentService(IWsPaymentRepository wsPaymentRepository, IMapperDependency mapperDependency)
        {
            _wsPaymentRepository = wsPaymentRepository;
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<List<InvoiceResponseModel>> GetInvoices(InvoiceRequestModel request, int page)
        {
            // A page past the last known one is not queried.
            if (_totalPages.HasValue && page > _totalPages)
                throw new WsControlledErrorException("NoPageExist");

            var response = await _wsPaymentRepository.GetInvoices(_mapper.Map<InvoiceRequestDTO>(request), page.ToString());
            var invoices = _mapper.Map<List<InvoiceResponseModel>>(response.Data) ?? new List<InvoiceResponseModel>();

            if (invoices.Count > 0)
                _totalPages = response.TotalPages;

            return invoices;
        }

        public async Task<string> GetUrlInvoicePDF(string invoiceID)
        {
            var response = await _wsPaymentRepository.GetUrlInvoicePDF(invoiceID);

            if (response.Data != null)
                return response.Data;

            throw new WSErrorException(response.Header?.Message ?? response.Message, new Exception($"InvoiceID: {invoiceID}"));
        }
    }
}
