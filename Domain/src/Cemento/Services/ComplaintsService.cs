/*
 * Thin pass-through to the complaints web-service repository: history and confirmation requests
 * are mapped to DTOs and back with AutoMapper, while product and category lists come back as the
 * repository returns them. The parameters chain the lookups, products first, then categories for a
 * product, then subjects for a product and category, though nothing here enforces that order.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Request.Complaints;
using Domain.Response.Complaints;
using Infraestructure.Cemento.Repositories.WS;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    public class ComplaintsService : IComplaintsService
    {
        private readonly IWSComplaintsRepository _wsComplaintsRepository;
        private readonly IMapper _mapper;

        public ComplaintsService(IWSComplaintsRepository wsComplaintsRepository, IMapperDependency mapperDependency)
        {
            _wsComplaintsRepository = wsComplaintsRepository;
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<List<ComplaintHistoryResponseModel>> GetComplaintHistory(ComplaintsHistoryRequestModel complaintMessageRequestModel)
        {
            var request = _mapper.Map<Infraestructure.DTO.Request.Complaint.ComplaintsHistoryRequestDTO>(complaintMessageRequestModel);
            var response = await _wsComplaintsRepository.GetComplaintHistory(request);
            return _mapper.Map<List<ComplaintHistoryResponseModel>>(response);
        }

        /// <summary>
        /// Awaits and returns the repository's list unmapped.
        /// </summary>
        public async Task<List<string>> GetProducts()
        {
            return await _wsComplaintsRepository.GetProducts();
        }

        public async Task<List<string>> GetComplaintCategories(string product)
        {
            return await _wsComplaintsRepository.GetComplaintCategory(product);
        }

        public async Task<List<ComplaintSubjectResponseModel>> GetComplaintSubjects(string product, string category)
        {
            var subjects = await _wsComplaintsRepository.GetComplaintSubjects(product, category);
            return _mapper.Map<List<ComplaintSubjectResponseModel>>(subjects);
        }

        /// <summary>
        /// Returns the confirmed complaint in the same model that GetComplaintHistory returns in a
        /// list.
        /// </summary>
        public async Task<ComplaintHistoryResponseModel> ConfirmNewComplaint(ConfirmComplaintRequestModel complaintMessageRequestModel)
        {
            var request = _mapper.Map<Infraestructure.DTO.Request.Complaint.ConfirmComplaintRequestDTO>(complaintMessageRequestModel);
            var response = await _wsComplaintsRepository.ConfirmNewComplaint(request);

            return _mapper.Map<ComplaintHistoryResponseModel>(response);
        }
    }
}
