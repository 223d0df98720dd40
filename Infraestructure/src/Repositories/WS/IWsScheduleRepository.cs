using System.Collections.Generic;
using System.Threading.Tasks;
using Infraestructure.DTO.Request.Schedule;
using Infraestructure.DTO.Request.Schedule.AvailableSchedules;
using Infraestructure.DTO.Request.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Request.Schedule.ConfirmSchedule;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.Schedule;
using Infraestructure.DTO.Response.Schedule.ActiveSchedules;
using Infraestructure.DTO.Response.Schedule.AvailableSchedules;
using Infraestructure.DTO.Response.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Response.Schedule.ConfirmSchedule;

namespace Infraestructure.Repositories.WS
{
    public interface IWsScheduleRepository
    {
        Task<TransportInfoResponseDTO> GetDataTransport(TransportInfoRequestDTO request);
        Task<IList<GetOrderDetailResponseDTO>> GetOrdersDataWithFilters(string parameters);
        Task<List<string>> GetNextDays();
        Task<List<ActiveSchedulesResponseDTO>> GetActiveSchedules(ActiveScheduleRequestDTO activeSchedule);
        Task<AvailableScheduleResponseDTO> GetAvailableSchedules(AvailableScheduleRequestDTO activeSchedule);
        Task<CheckHourScheduleResponseDTO> CheckAvailableSchedules(CheckHourSchedulingRequestDTO activeSchedule);
        Task<ConfirmScheduleResponseDTO> ConfirmSchedule(ConfirmScheduleRequestDTO activeSchedule);
    }
}
