/*
 * Downloads a report file through the util service and hands the resulting stream to a callback.
 * OpenFilePDF and OpenFileXLS both fit that callback: each saves the stream and opens it with an
 * app the user chooses, and they differ only in the MIME type they pass.
 */
using Domain.Base.Services;
using LibraryShared.Classes.Dependencies;
using Plugin.XamarinFormsSaveOpenPDFPackage;
using System;
using System.IO;
using System.Threading.Tasks;

namespace LibraryShared.Classes.Helpers
{
    public class DownloadFileHelper
    {
        private readonly IFileService _fileService;
        private readonly IUtilService _utilService;
        public DownloadFileHelper(IFileService fileService, IUtilService utilService)
        {
            _fileService = fileService;
            _utilService = utilService;
        }

        public async Task DownloadFile(string endpoint, Action<MemoryStream, string> openFile)
        {
            // Delegate equality holds only when the callback is this same instance's OpenFileXLS.
            // In that case the default file type is switched to xls before the download; for any
            // other callback it is left as it was.
            if (openFile == OpenFileXLS)
                _utilService.ChangeDefaultFileType("xls");

            // The callback is set on the util service before the report request starts.
            _utilService.OpenDownloadedFile = openFile;
            await _utilService.GetReportFile(endpoint, _fileService.GetStorageFolderPath());
        }

        /// <summary>
        /// Declared async void so it matches Action&lt;MemoryStream, string&gt;. Exceptions from an
        /// async void method cannot reach the caller, so they are caught here and passed to
        /// ExceptionHelper.
        /// </summary>
        public async void OpenFilePDF(MemoryStream stream, string filename)
        {
            try
            {
                await CrossXamarinFormsSaveOpenPDFPackage.Current.SaveAndView(
                        filename,
                        "application/pdf",
                        stream,
                        PDFOpenContext.ChooseApp
                    );
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, null, null);
            }
        }

        public async void OpenFileXLS(MemoryStream stream, string filename)
        {
            try
            {
                await CrossXamarinFormsSaveOpenPDFPackage.Current.SaveAndView(
                        filename,
                        "application/xls",
                        stream,
                        PDFOpenContext.ChooseApp
                    );
            }
            catch (Exception ex)
            {
                await ExceptionHelper.Handle(ex, null, null);
            }
        }
    }
}
