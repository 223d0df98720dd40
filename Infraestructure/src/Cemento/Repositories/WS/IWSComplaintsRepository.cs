using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.DTO.Request.Complaint;
using Infraestructure.DTO.Response.Complaints;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWSComplaintsRepository
    {
        Task<List<ComplaintHistoryResponseDTO>> GetComplaintHistory(ComplaintsHistoryRequestDTO request);
        Task<List<string>> GetProducts();
        Task<List<string>> GetComplaintCategory(string product);
        Task<List<ComplaintSubjectResponseDTO>> GetComplaintSubjects(string product, string category);
        Task<ComplaintHistoryResponseDTO> ConfirmNewComplaint(ConfirmComplaintRequestDTO request);
    }
}
