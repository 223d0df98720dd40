using System;
using System.IO;
using System.Threading.Tasks;
using Domain.Base.Models.Utils;

namespace Domain.Base.Services
{
    public interface IUtilService
    {
        Action<MemoryStream, string> OpenDownloadedFile { get; set; }
        Task<string> RequestContactAsync(RequestContactModel request);
        Task<bool> IsHoliday(DateTime date);
        Task DeleteAccountAsync(string password);
        void ChangeDefaultFileType(string fileType);
        Task GetReportFile(string endpoint, string folderPath);
    }
}
