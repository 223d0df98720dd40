using System.Threading.Tasks;
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Base.Models.Request;
using Infraestructure.Base.DTO.DataParty;
using Infraestructure.Repositories.WS;

namespace Domain.Base.Services
{
    /// <summary>
    /// Sends usage tracking events.
    /// </summary>
    public class DataPartyService : IDataPartyService
    {
        private readonly IWsDataPartyRepository _dataPartyRepository;
        private readonly IMapper _mapper;

        public DataPartyService(IWsDataPartyRepository dataPartyRepository, IMapperDependency mapperDependency)
        {
            _dataPartyRepository = dataPartyRepository;
            _mapper = mapperDependency.GetMapper();
        }

        public async Task DataPartySendData(DataPartyRequestModel request)
        {
            await _dataPartyRepository.SendDataPartyAsync(_mapper.Map<DataPartyDTO>(request));
        }
    }
}
