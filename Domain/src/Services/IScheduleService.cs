using System.Collections.Generic;
using System.Threading.Tasks;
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

namespace Domain.Services
{
    public interface IScheduleService
    {
        Task<TransportInfoResponseModel> GetActiveDataTransport(TransportInfoRequestModel request);
        Task<List<GetOrderDetailResponseModel>> GetOrdersDataWithFilters(string parameters);
        Task<List<string>> GetNextDays();
        Task<List<ActiveSchedulesResponseModel>> GetActiveSchedules(ActiveScheduleRequestModel activeSchedule);
        Task<AvailableScheduleResponseModel> GetAvailableSchedules(AvailableScheduleRequestModel activeSchedule);
        Task<CheckHourScheduleResponseModel> CheckAvailableSchedules(CheckHourSchedulingRequestModel activeSchedule);
        Task<ConfirmScheduleResponseModel> ConfirmSchedule(ConfirmScheduleRequestModel activeSchedule);
    }
}
