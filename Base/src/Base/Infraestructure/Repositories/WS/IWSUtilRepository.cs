using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Base.Infraestructure.DTO.Request.Utils;
using Common.Base.Enum.Util;
using Infraestructure.Base.DTO.Response;

namespace Base.Infraestructure.Repositories.WS
{
    public interface IWSUtilRepository
    {
        Task<string> RequestContactAsync(RequestContactDTO requestContactDTO);
        Task<string> FindCurrentVersionAsync(OSEnum OS);
        Task<ResponseMultiTenantDTO<bool?>> DeleteAccountAsync(string password);
        Task<bool> IsHoliday(DateTime datetime);
        Task StartDownloadFile(string baseUrl, Action<HttpResponseMessage, CancellationToken> Download);
    }
}
