/*
 * Represents one trip in a tracking list, holding its display strings, its trip and dispatch
 * models, and the referral data for its remission. Two actions assigned by the owning page carry
 * the user's choice out: one receives the remission PDF URL, the other receives this row for GPS
 * tracking. Each property setter raises change notification only when the value actually changes.
 */
using System;
using System.Windows.Input;
using Domain.Cemento.Response.OrderDetail;
using Domain.Models.Orders;
using LibraryShared.ViewModels;
using Prism.Commands;
using Prism.Mvvm;

namespace VeldaNix.Cement.ViewModels
{
    public class TrackingByProductViewModel : ViewModelBase
    {
        #region Event information

        /// <summary>
        /// Receives RemissionData.PdfUrl when DownloadRemissionEvent runs. If it is left
        /// unassigned, the command does nothing, because the call is null-conditional.
        /// </summary>
        public Action<string> DownloadRemission;

        /// <summary>
        /// Opens the truck's GPS tracking for this trip; set by the dispatch status page.
        /// </summary>
        public Action<TrackingByProductViewModel> GoToGps;

        #endregion
        #region Properties

        private string position;
        public string Position
        {
            get => position;
            set
            {
                // Ordinal comparison, so any character difference, including case, counts as a
                // change.
                if (string.Equals(position, value, StringComparison.Ordinal))
                    return;
                position = value;
                OnPropertyChanged(nameof(Position));
            }
        }

        private string officeDate;
        public string OfficeDate
        {
            get => officeDate;
            set
            {
                if (string.Equals(officeDate, value, StringComparison.Ordinal))
                    return;
                officeDate = value;
                OnPropertyChanged(nameof(OfficeDate));
            }
        }

        private string remission;
        public string Remission
        {
            get => remission;
            set
            {
                if (string.Equals(remission, value, StringComparison.Ordinal))
                    return;
                remission = value;
                OnPropertyChanged(nameof(Remission));
            }
        }
        private TripOrderModel productModel;
        public TripOrderModel ProductModel
        {
            get => productModel;
            set
            {
                if (Equals(productModel, value))
                    return;
                productModel = value;
                OnPropertyChanged(nameof(ProductModel));
            }
        }

        private DispatchModel dispatchModel;
        public DispatchModel DispatchModel
        {
            get => dispatchModel;
            set
            {
                if (Equals(dispatchModel, value))
                    return;
                dispatchModel = value;
                OnPropertyChanged(nameof(DispatchModel));
            }
        }

        private string quantity;
        public string Quantity
        {
            get => quantity;
            set
            {
                if (string.Equals(quantity, value, StringComparison.Ordinal))
                    return;
                quantity = value;
                OnPropertyChanged(nameof(Quantity));
            }
        }

        private bool isGpsActive;
        public bool IsGpsActive
        {
            get => isGpsActive;
            set
            {
                if (isGpsActive == value)
                    return;
                isGpsActive = value;
                OnPropertyChanged(nameof(IsGpsActive));
            }
        }


        /// <summary>
        /// Holds the referral response whose PdfUrl is handed to DownloadRemission.
        /// </summary>
        private GetReferalResponseModel remissionData;

        public GetReferalResponseModel RemissionData
        {
            get => remissionData;
            set
            {
                if (Equals(remissionData, value))
                {
                    return;
                }

                remissionData = value;
                OnPropertyChanged(nameof(DownloadRemissionEvent));
                OnPropertyChanged(nameof(RemissionData));
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// A new command is built on each read, so raising DownloadRemissionEvent makes bindings
        /// fetch one that sees the current RemissionData. Executing it before RemissionData is set
        /// does nothing.
        /// </summary>
        public ICommand DownloadRemissionEvent => new DelegateCommand(() => { if (RemissionData != null) DownloadRemission?.Invoke(RemissionData.PdfUrl); });
        /// <summary>
        /// Passes this row itself, so one page-level handler can tell which trip was chosen;
        /// nothing happens while GoToGps is unassigned.
        /// </summary>
        public ICommand GoToGpsCommand => new DelegateCommand(() => GoToGps?.Invoke(this));
        #endregion
    }
}
