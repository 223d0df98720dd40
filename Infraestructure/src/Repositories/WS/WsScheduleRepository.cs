/*
 * Talks to the cement portal's scheduling service, plus one order query on the yourorders service.
 * Every method reads the cement token and opens a new ApiClient on the portal base URL, which the
 * using block disposes after the request. It then sends a GET or POST whose response comes wrapped
 * in ResponseDTO. Each method unwraps the wrapper and returns only its Data, so other fields the
 * wrapper carries are dropped here. If the client yields null, reading Data throws a
 * NullReferenceException instead of returning null.
 */
using System;
using System.Collections.Generic;
using Common.Base.Dependencies.Handlers;
using System.Threading.Tasks;
using Infraestructure.Base.DTO.Response;
using Infraestructure.Base.Repositories.Base.WS;
using Infraestructure.Base.Networking;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;
using Common.Base.Dependencies.Preferences;
using Constants.Base;
using Infraestructure.DTO.Response;
using Infraestructure.DTO.Response.Schedule.AvailableSchedules;
using Infraestructure.DTO.Response.Schedule;
using Infraestructure.DTO.Request.Schedule;
using Infraestructure.DTO.Request.Schedule.AvailableSchedules;
using Infraestructure.DTO.Request.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Request.Schedule.ConfirmSchedule;
using Base.Infraestructure.Repositories;
using Base.Infraestructure.Repositories.Data;
using Base.Infraestructure.Repositories.WS;
using Infraestructure.Base.DTO.Request;
using Infraestructure.DTO.Response.Schedule.ActiveSchedules;
using Infraestructure.DTO.Response.Schedule.BlockSelectedHour;
using Infraestructure.DTO.Response.Schedule.ConfirmSchedule;

namespace Infraestructure.Repositories.WS
{
    public class WsScheduleRepository : WsBaseRepository, IWsScheduleRepository
    {
        private readonly IUserPreferencesDependency _userPreferences;
        private readonly ITokenRepository _infoTokenRepository;

        /// <summary>
        /// Keeps the preferences and token repository used by every request and hands the remaining
        /// dependencies to WsBaseRepository.
        /// </summary>
        public WsScheduleRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, ITlsClientHandler tlsClientHandler, IUserPreferencesDependency userPreferences, ITokenRepository infoTokenRepository) :base(networkDependency, mapperDependency, tlsClientHandler)
        {
            _userPreferences = userPreferences;
            _infoTokenRepository = infoTokenRepository;
        }

        public async Task<TransportInfoResponseDTO> GetDataTransport(TransportInfoRequestDTO request)
        {
            var token = _infoTokenRepository.GetTokenCemento();
            var uri = "/api/TransportInformation/GetTransportInformationByClient";
            // This new instance is always overwritten by the awaited result before Data is read,
            // so it never reaches the return.
            ResponseDTO<TransportInfoResponseDTO> resp = new ResponseDTO<TransportInfoResponseDTO>();
            string baseUrl = "https://api.cementportal.example/";

            using (ApiClient client = new ApiClient(baseUrl, this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Posts the transport request for the client and returns only the transport
                // information held in Data.
                resp = await client.POSTAsync<ResponseDTO<TransportInfoResponseDTO>>("col/cement/schedulling/" + uri, request, token);
            }
            return resp.Data;
        }

        /// <summary>
        /// The parameters string is appended verbatim after '?', so callers pass a ready-made query
        /// string, such as key=value pairs joined by '&amp;'.
        /// </summary>
        public async Task<IList<GetOrderDetailResponseDTO>> GetOrdersDataWithFilters(string parameters)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<GetOrderDetailResponseDTO>> resp = default;

            var uri = "/api/Orders/v0/GetOrdersOldComplementaryFilters?" + parameters;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                // Queried on the yourorders service, not on the schedulling prefix that every
                // other method in this class uses.
                resp = await client.GETAsync<ResponseDTO<List<GetOrderDetailResponseDTO>>>("col/cement/yourorders/" + uri, token);

            }
            return resp.Data;
        }

        /// <summary>
        /// Returns the day strings the service sends back; the number of days is fixed in the
        /// query, not supplied by the caller.
        /// </summary>
        public async Task<List<string>> GetNextDays()
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<string>> resp = default;

            // numDays=2 is hard-coded, so this method always asks for two days.
            var uri = "/api/scheduling/GetNextDays?numDays=2";

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", this.NetworkDependency, _userPreferences, TlsClientHandler))
            {
                resp = await client.GETAsync<ResponseDTO<List<string>>>("col/cement/schedulling/" + uri, token);

            }
            return resp.Data;
        }

        /// <summary>
        /// Posts the date filter and returns the schedules the service reports as active for it.
        /// </summary>
        public async Task<List<ActiveSchedulesResponseDTO>> GetActiveSchedules(ActiveScheduleRequestDTO activeSchedule)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<List<ActiveSchedulesResponseDTO>> response = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsync<ResponseDTO<List<ActiveSchedulesResponseDTO>>>("col/cement/schedulling/" + "/api/Scheduling/GetActiveSchedulesByDate", activeSchedule, token);
            }

            return response.Data;
        }

        /// <summary>
        /// Posts the availability request to GetAvailabilitySchedulerSegments and returns the
        /// segment data from Data.
        /// </summary>
        public async Task <AvailableScheduleResponseDTO> GetAvailableSchedules(AvailableScheduleRequestDTO activeSchedule)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO< AvailableScheduleResponseDTO> response = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsync<ResponseDTO< AvailableScheduleResponseDTO>>("col/cement/schedulling/" + "/api/Scheduling/GetAvailabilitySchedulerSegments", activeSchedule, token);
            }

            return response.Data;
        }

        /// <summary>
        /// Posts the hour check to CheckAvailabilitySchedulingAsync and returns the service's
        /// answer taken from Data.
        /// </summary>
        public async Task<CheckHourScheduleResponseDTO> CheckAvailableSchedules(CheckHourSchedulingRequestDTO activeSchedule)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<CheckHourScheduleResponseDTO> response = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsync<ResponseDTO< CheckHourScheduleResponseDTO>>("col/cement/schedulling/" + "/api/Scheduling/CheckAvailabilitySchedulingAsync", activeSchedule, token);
            }

            return response.Data;
        }

        /// <summary>
        /// Posts the confirmation request to ConfirmCheckAvailabilityScheduler and returns the
        /// confirmation result from Data.
        /// </summary>
        public async Task<ConfirmScheduleResponseDTO> ConfirmSchedule(ConfirmScheduleRequestDTO activeSchedule)
        {
            var token = _infoTokenRepository.GetTokenCemento();

            ResponseDTO<ConfirmScheduleResponseDTO> response = null;

            using (ApiClient client = new ApiClient("https://api.cementportal.example/", NetworkDependency, _userPreferences, TlsClientHandler))
            {
                response = await client.POSTAsync<ResponseDTO<ConfirmScheduleResponseDTO>>("col/cement/schedulling/" + "/api/Scheduling/ConfirmCheckAvailabilityScheduler", activeSchedule, token);
            }

            return response.Data;
        }
    }
}
