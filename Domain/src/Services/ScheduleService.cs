/*
 * Turns schedule and transport requests into repository DTOs, calls the WS schedule repository,
 * and maps the results back into domain models with AutoMapper. Most methods only map in, await
 * and map out. Three add their own rules: transport data keeps only active drivers and vehicles,
 * order details drop cancelled lines, and a confirmation whose Type is 2 becomes a controlled
 * exception. The mapper comes from the injected mapper dependency and is shared by every method.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Enum.Schedule;
using Domain.Request.Schedule;
using Domain.Request.Schedule.AvailableSchedules;
using Domain.Request.Schedule.BlockSelectedHour;
using Domain.Request.Schedule.ConfirmSchedule;
using Domain.Response;
using Domain.Response.Schedule;
using Domain.Response.Schedule.ActiveSchedules;
using Domain.Response.Schedule.AvailableSchedules;
using Domain.Response.Schedule.BlockSelectedHour;
using Domain.Response.Schedule.ConfirmSchedule;
using Infraestructure.DTO.Request.Schedule;
using Infraestructure.DTO.Request.Schedule.AvailableSchedules;
using Infraestructure.DTO.Request.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Request.Schedule.ConfirmSchedule;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.Schedule.AvailableSchedules;
using Infraestructure.DTO.Response.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Response.Schedule.ConfirmSchedule;
using Infraestructure.Repositories.WS;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Domain.Services
{
    public class ScheduleService : IScheduleService
    {
        private readonly IWsScheduleRepository _scheduleRepository;
        private readonly IMapper _mapper;

        public ScheduleService(IWsScheduleRepository scheduleRepository, IMapperDependency mapperDependency)
        {
            _scheduleRepository = scheduleRepository;
            // The mapper is fetched once here, so every method uses the same configured instance.
            _mapper = mapperDependency.GetMapper();
        }

        public async Task<TransportInfoResponseModel> GetActiveDataTransport(TransportInfoRequestModel request)
        {
            var parameters = _mapper.Map<TransportInfoRequestDTO>(request);

            var value = await _scheduleRepository.GetDataTransport(parameters);
            TransportInfoResponseModel result = _mapper.Map<TransportInfoResponseModel>(value);

            // Compares each Status with the hash code of the Activo enum member, which for an
            // int-backed enum is its numeric value, so only drivers with that status remain.
            result.Drivers = result.Drivers.Where(driver => driver.Status == StatusTransportEnum.Activo.GetHashCode()).ToList();
            // Vehicles are filtered by the same active status rule as drivers.
            result.Vehicles = result.Vehicles.Where(driver => driver.Status == StatusTransportEnum.Activo.GetHashCode()).ToList();

            return result;
        }

        /// <summary>
        /// The filter string goes to the repository as is. Filtering afterwards only trims each
        /// order's details and never removes an order, even one left with no details.
        /// </summary>
        public async Task<List<GetOrderDetailResponseModel>> GetOrdersDataWithFilters(string parameters)
        {
            IList<GetOrderDetailResponseDTO> getOrderDetailResponse = await _scheduleRepository.GetOrdersDataWithFilters(parameters);
            var result = _mapper.Map<List<GetOrderDetailResponseModel>>(getOrderDetailResponse);

            foreach (var order in result)
            {
                // Collects the lines whose cancellation is confirmed. For example, an order with
                // three details, one of them with CancelConfirmed true, ends up with two details.
                var auxDetail = order.Details.Where(product => product.CancelConfirmed == true).ToList();
                // Except returns a new list without the collected lines.
                order.Details = order.Details.Except(auxDetail).ToList();
            }

            return result;
        }

        /// <summary>
        /// Passes the repository's day list through unchanged, with no mapping.
        /// </summary>
        public async Task<List<string>> GetNextDays() => await _scheduleRepository.GetNextDays();

        public async Task<List<ActiveSchedulesResponseModel>> GetActiveSchedules(ActiveScheduleRequestModel activeSchedule)
        {
            ActiveScheduleRequestDTO request = _mapper.Map<ActiveScheduleRequestDTO>(activeSchedule);
            List<Infraestructure.DTO.Response.Schedule.ActiveSchedules.ActiveSchedulesResponseDTO> value = await _scheduleRepository.GetActiveSchedules(request);

            return _mapper.Map<List<ActiveSchedulesResponseModel>>(value);
        }

        public async Task<AvailableScheduleResponseModel> GetAvailableSchedules(AvailableScheduleRequestModel activeSchedule)
        {
            AvailableScheduleRequestDTO request = _mapper.Map<AvailableScheduleRequestDTO>(activeSchedule);
            AvailableScheduleResponseDTO value = await _scheduleRepository.GetAvailableSchedules(request);

            return _mapper.Map<AvailableScheduleResponseModel>(value);
        }

        public async Task<CheckHourScheduleResponseModel> CheckAvailableSchedules(CheckHourSchedulingRequestModel activeSchedule)
        {
            CheckHourSchedulingRequestDTO request = _mapper.Map<CheckHourSchedulingRequestDTO>(activeSchedule);
            CheckHourScheduleResponseDTO value = await _scheduleRepository.CheckAvailableSchedules(request);

            return _mapper.Map<CheckHourScheduleResponseModel>(value);
        }

        public async Task<ConfirmScheduleResponseModel> ConfirmSchedule(ConfirmScheduleRequestModel activeSchedule)
        {
            ConfirmScheduleRequestDTO request = _mapper.Map<ConfirmScheduleRequestDTO>(activeSchedule);
            ConfirmScheduleResponseDTO value = await _scheduleRepository.ConfirmSchedule(request);

            // A Type of 2 ends the call with a WsControlledErrorException that carries the
            // service's message, so callers get no mapped model in that case.
            if (value.Type == 2)
            {
                throw new Common.Base.Exceptions.WsControlledErrorException(value.Message);
            }

            return _mapper.Map<ConfirmScheduleResponseModel>(value);
        }
    }
}
