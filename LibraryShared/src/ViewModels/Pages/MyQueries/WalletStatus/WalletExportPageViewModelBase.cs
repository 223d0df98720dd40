/*
 * Exports wallet data as a PDF or a spreadsheet. Each command runs a private async handler that
 * calls the shared DownloadFileHelper with the subclass's endpoint and the matching opener, under
 * a loading indicator, and hands any exception to ExceptionHelper.Handle. The helper is built once
 * in the constructor from the injected file and util services and is reused for both formats.
 * Subclasses supply only the two endpoint strings.
 */
using Domain.Base.Services;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Classes.Extensions;
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Pages.MyQueries.WalletStatus
{
    public abstract class WalletExportPageViewModelBase : ViewModelBase
    {
        private readonly DownloadFileHelper _downloadHelper;


        private object _accountSelected;
        public object AccountSelected
        {
            get => _accountSelected;
            set
            {
                if (Equals(_accountSelected, value)) return;
                _accountSelected = value;
                OnPropertyChanged(nameof(AccountSelected));
            }
        }

        /// <summary>
        /// Each read of these properties builds a new DelegateCommand, and the handlers are async
        /// void, so Execute returns before the download finishes.
        /// </summary>
        public ICommand DownloadPdfCommand => new DelegateCommand(() => DownloadPdf());
        public ICommand DownloadXlsCommand => new DelegateCommand(() => DownloadXls());
        protected abstract string PDFEndPoint { get; }
        protected abstract string XLSEndPoint { get; }

        public WalletExportPageViewModelBase(INavigationService navigationService, IFileService fileService, IUtilService utilService)
            : base(navigationService)
        {
            // One helper instance serves both the PDF and the spreadsheet download for the life of
            // the view model.
            _downloadHelper = new DownloadFileHelper(fileService, utilService);
        }

        /// <summary>
        /// Being async void, nothing awaits this method, so the catch here is where download errors
        /// end up.
        /// </summary>
        private async void DownloadPdf()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    // The opener is passed as a delegate, pairing the PDF endpoint with the PDF
                    // opener.
                    await _downloadHelper.DownloadFile(PDFEndPoint, _downloadHelper.OpenFilePDF);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }

        }

        /// <summary>
        /// Mirrors DownloadPdf with the spreadsheet endpoint and opener, including the same
        /// error reporting.
        /// </summary>
        private async void DownloadXls()
        {
            try
            {
                using (LoadingComponent.Show())
                {
                    await _downloadHelper.DownloadFile(XLSEndPoint, _downloadHelper.OpenFileXLS);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }
    }
}
