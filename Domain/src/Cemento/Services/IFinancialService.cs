using System.Collections.Generic;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    public interface IFinancialService
    {
        Task<ConsultPurseResponseModel> ConsultPurseAsync(ConsultPurseRequestModel consultPurseRequestModel);
        Task<List<ConsultAdvanceResponseModel>> ConsultAdvanceAsync(ConsultAdvanceRequestModel consultAdvanceRequestModel);
    }
}
