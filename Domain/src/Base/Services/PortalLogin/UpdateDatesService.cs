using System;
using AutoMapper;
using Base.Infraestructure.Entities;
using Base.Infraestructure.Repositories.Data;
using Common.Base.Dependencies.Mapper;
using Common.Base.Enum;
using Domain.Base.Models.PortalLogin;

namespace Domain.Base.Services.PortalLogin
{
    /// <summary>
    /// Remembers when each kind of data was last refreshed from the services, so it is fetched
    /// again only once the stored copy is older than a day.
    /// </summary>
    public class UpdateDatesService : IUpdateDatesService
    {
        private static readonly TimeSpan ValidTime = TimeSpan.FromDays(1);
        private readonly IUpdateDatesRepository _updateDatesRepository;
        private readonly IMapper _mapper;

        public UpdateDatesService(IUpdateDatesRepository updateDatesRepository, IMapperDependency mapperDependency)
        {
            _updateDatesRepository = updateDatesRepository;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// True while the stored date (UTC) is less than a day old; false when nothing is stored.
        /// </summary>
        public bool ValidateUpdateDate(UpdateDatesEnum updateDate)
        {
            var stored = _updateDatesRepository.GetForEnumId(updateDate);
            return stored != null && DateTime.UtcNow - stored.Date < ValidTime;
        }

        public void InsertOrUpdate(UpdateDateModel model)
        {
            _updateDatesRepository.InsertOrUpdate(_mapper.Map<UpdateDateEntity>(model));
        }

        public void DeleteForUpdateDate(UpdateDatesEnum updateDate)
        {
            _updateDatesRepository.DeleteForUpdateDate(updateDate);
        }
    }
}
