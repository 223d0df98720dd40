/*
 * Each financial query follows one path: the request model is mapped to a DTO with AutoMapper, the
 * web-service repository call is awaited, and the returned DTO is mapped back to a model for the
 * caller. The calls share only the injected repository and mapper.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Infraestructure.Cemento.DTO.Request.Financial;
using Infraestructure.Cemento.Repositories.WS;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Domain.Cemento.Services
{
    public class FinancialService : IFinancialService
    {
        private readonly IWSFinancialRepository _wsFinancialRepository;
        private readonly IMapper _mapper;
        public bool IsDownloading { get; private set; }
        public FinancialService(IWSFinancialRepository wsFinancialRepository, IMapperDependency mapperDependency)
        {
            _wsFinancialRepository = wsFinancialRepository;
            // The mapper is fetched once and reused by both queries, so its configuration must
            // already map each request model and each response DTO, or Map throws.
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<ConsultPurseResponseModel> ConsultPurseAsync(ConsultPurseRequestModel consultPurseRequestModel)
        {
            var consultPurseRequestDTO = _mapper.Map<ConsultPurseRequestDTO>(consultPurseRequestModel);
            var consultPurseResponseDTO = await _wsFinancialRepository.ConsultPurseAsync(consultPurseRequestDTO);
            return _mapper.Map<ConsultPurseResponseModel>(consultPurseResponseDTO);
        }

        public async Task<List<ConsultAdvanceResponseModel>> ConsultAdvanceAsync(ConsultAdvanceRequestModel consultAdvanceRequestModel)
        {
            var consultAdvanceRequestDTO = _mapper.Map<ConsultAdvanceRequestDTO>(consultAdvanceRequestModel);
            var consultAdvanceResponseDTO = await _wsFinancialRepository.ConsultAdvanceAsync(consultAdvanceRequestDTO);
            // The repository result is mapped as a whole into a list, one
            // ConsultAdvanceResponseModel per element.
            return _mapper.Map<List<ConsultAdvanceResponseModel>>(consultAdvanceResponseDTO);
        }
    }
}
