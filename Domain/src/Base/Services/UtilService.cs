using System;
using System.IO;
using System.Threading.Tasks;
using AutoMapper;
using Base.Infraestructure.DTO.Request.Utils;
using Base.Infraestructure.Repositories.WS;
using Common.Base.Dependencies.Mapper;
using Common.Base.Exceptions;
using Domain.Base.Models.Utils;

namespace Domain.Base.Services
{
    /// <summary>
    /// Contact requests, holiday checks, account removal and report downloads.
    /// </summary>
    public class UtilService : IUtilService
    {
        private const string DefaultFileType = "pdf";
        private readonly IWSUtilRepository _utilRepository;
        private readonly IMapper _mapper;
        private string _fileType = DefaultFileType;

        /// <summary>
        /// Receives each downloaded report (content and file name).
        /// </summary>
        public Action<MemoryStream, string> OpenDownloadedFile { get; set; }

        public UtilService(IWSUtilRepository utilRepository, IMapperDependency mapperDependency)
        {
            _utilRepository = utilRepository;
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// Returns the service reply as text; callers look in it for the success phrase.
        /// </summary>
        public async Task<string> RequestContactAsync(RequestContactModel request)
        {
            return await _utilRepository.RequestContactAsync(_mapper.Map<RequestContactDTO>(request));
        }

        public async Task<bool> IsHoliday(DateTime date)
        {
            return await _utilRepository.IsHoliday(date);
        }

        /// <summary>
        /// The account counts as deleted only when the service answers true; otherwise its message
        /// is raised.
        /// </summary>
        public async Task DeleteAccountAsync(string password)
        {
            var response = await _utilRepository.DeleteAccountAsync(password);
            if (response?.Data != true)
            {
                throw new WsControlledErrorException(response?.Header?.Message);
            }
        }

        /// <summary>
        /// Extension given to the next report whose reply carries no file name.
        /// </summary>
        public void ChangeDefaultFileType(string fileType)
        {
            _fileType = fileType;
        }

        /// <summary>
        /// Downloads the report, saves it in the folder and hands it to OpenDownloadedFile. The
        /// file type goes back to pdf afterwards.
        /// </summary>
        public async Task GetReportFile(string endpoint, string folderPath)
        {
            byte[] content = null;
            string fileName = null;
            // The body is read inside the callback, while the client that received it is still
            // open.
            await _utilRepository.StartDownloadFile(endpoint, (response, cancelToken) =>
            {
                content = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                fileName = response.Content.Headers.ContentDisposition?.FileName?.Trim('"');
            });

            if (string.IsNullOrEmpty(fileName))
                fileName = $"Reporte_{DateTime.Now:yyyyMMddHHmmss}.{_fileType}";
            _fileType = DefaultFileType;

            File.WriteAllBytes(Path.Combine(folderPath, fileName), content);
            OpenDownloadedFile?.Invoke(new MemoryStream(content), fileName);
        }
    }
}
