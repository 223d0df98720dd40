using System.Collections.Generic;
using System.Threading.Tasks;
using Domain.Request.Complaints;
using Domain.Response.Complaints;

namespace Domain.Cemento.Services
{
    public interface IComplaintsService
    {
        Task<List<ComplaintHistoryResponseModel>> GetComplaintHistory(ComplaintsHistoryRequestModel complaintMessageRequestModel);
        Task<List<string>> GetProducts();
        Task<List<string>> GetComplaintCategories(string product);
        Task<List<ComplaintSubjectResponseModel>> GetComplaintSubjects(string product, string category);
        Task<ComplaintHistoryResponseModel> ConfirmNewComplaint(ConfirmComplaintRequestModel complaintMessageRequestModel);
    }
}
