using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.Cemento.DTO.Request.Financial;
using Infraestructure.Cemento.DTO.Response.Financial;

namespace Infraestructure.Cemento.Repositories.WS
{
    public interface IWSFinancialRepository
    {
        Task<ConsultPurseResponseDTO> ConsultPurseAsync(ConsultPurseRequestDTO consultPurseRequestDTO);
        Task<List<ConsultAdvanceResponseDTO>> ConsultAdvanceAsync(ConsultAdvanceRequestDTO consultAdvanceRequestDTO);
    }
}
