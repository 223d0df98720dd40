using System;
using Prism.Commands;

namespace LibraryShared.ViewModels.Domain.Invoices
{
    /// <summary>
    /// Invoice row in a list. Pay and download behavior is supplied by the owner through delegates,
    /// so the row itself performs no service calls.
    /// </summary>
    public class InvoiceItemViewModel : ViewModelBase
    {
        public delegate void PayDelegate(InvoiceItemViewModel viewModel);
        public delegate void DownloadPDFDelegate(InvoiceItemViewModel viewModel);

        /// <summary>
        /// Both actions use the PayDelegate signature: each takes the row and returns nothing.
        /// </summary>
        PayDelegate _payAction;
        PayDelegate _downloadPDF;

        string _billNumber;
        string _billNit;
        string _billClientCode;
        DateTime? _emisionDate;
        DateTime? _expirationDate;
        double _billValue;
        string _accountName;
        double _accountPorcIva;
        string _billNumberSAP;
        string _pdfLink;

        public PayDelegate PayAction
        {
            get => _payAction;
            set
            {
                if (object.Equals(_payAction, value)) return;
                _payAction = value;
                // Raising PropertyChanged for PayCommand makes bound buttons fetch a new command
                // after the action is replaced.
                OnPropertyChanged(nameof(PayCommand));
                OnPropertyChanged();
            }
        }

        public PayDelegate DownloadPDF
        {
            get => _downloadPDF;
            set
            {
                if (object.Equals(_downloadPDF, value)) return;
                _downloadPDF = value;
                // Same refresh for the download button when DownloadPDF is replaced.
                OnPropertyChanged(nameof(DownloadPDFCommand));
                OnPropertyChanged();
            }
        }

        public string BillNumber
        {
            get => _billNumber;
            set
            {
                if (string.Equals(_billNumber, value)) return;
                _billNumber = value;
                OnPropertyChanged();
            }
        }

        public string BillNit
        {
            get => _billNit;
            set
            {
                if (string.Equals(_billNit, value)) return;
                _billNit = value;
                OnPropertyChanged();
            }
        }

        public string BillClientCode
        {
            get => _billClientCode;
            set
            {
                if (string.Equals(_billClientCode, value)) return;
                _billClientCode = value;
                OnPropertyChanged();
            }
        }

        public DateTime? EmisionDate
        {
            get => _emisionDate;
            set
            {
                // Nullable.Equals counts two nulls as equal, so clearing an empty date raises no
                // event.
                if (Nullable.Equals(EmisionDate, value)) return;
                _emisionDate = value;
                OnPropertyChanged();
            }
        }

        public DateTime? ExpirationDate
        {
            get => _expirationDate;
            set
            {
                if (Nullable.Equals(ExpirationDate, value)) return;
                _expirationDate = value;
                OnPropertyChanged();
            }
        }

        public double BillValue
        {
            get => _billValue;
            set
            {
                // Exact double comparison; any difference in value, however small, raises a
                // change.
                if (_billValue == value) return;
                _billValue = value;
                OnPropertyChanged();
            }
        }

        public string AccountName
        {
            get => _accountName;
            set
            {
                if (string.Equals(_accountName, value)) return;
                _accountName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tax percentage for the account, held as a double.
        /// </summary>
        public double AccountPorcIva
        {
            get => _accountPorcIva;
            set
            {
                if (_accountPorcIva == value) return;
                _accountPorcIva = value;
                OnPropertyChanged();
            }
        }

        public string BillNumberSAP
        {
            get => _billNumberSAP;
            set
            {
                if (string.Equals(_billNumberSAP, value)) return;
                _billNumberSAP = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stored link for the invoice PDF. The download itself is left to the DownloadPDF handler.
        /// </summary>
        public string PdfLink
        {
            get => _pdfLink;
            set
            {
                if (string.Equals(_pdfLink, value)) return;
                _pdfLink = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Built on each read. When no PayAction is set the command still executes but does
        /// nothing.
        /// </summary>
        public DelegateCommand PayCommand => new DelegateCommand(() => { PayAction?.Invoke(this); });

        public DelegateCommand DownloadPDFCommand => new DelegateCommand(() => { DownloadPDF?.Invoke(this); });

    }
}
