/*
 * Holds one previously booked schedule for display in a list. It carries the identifiers, the time
 * window, logistics details such as plate, driver, trailer and dock, the products and the plant
 * name, all as bindable properties that notify only on a real change. A comma-joined Orders string
 * is derived from Products, and a tap command toggles an expandable detail section and swaps an
 * embedded SVG arrow icon to match.
 */
using Domain.Base.Models;
using Domain.Response.Schedule.ActiveSchedules;
using FFImageLoading.Svg.Forms;
using LibraryShared.ViewModels;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling.StepTwo
{
    public class PreviousSchedulesViewModel : ViewModelBase
    {
        #region Public Properties

        private int schedulerId;
        public int SchedulerId
        {
            get => schedulerId;
            set
            {
                if (schedulerId == value)
                    return;

                schedulerId = value;
                OnPropertyChanged();
            }
        }

        private DateTime startDate;
        public DateTime StartDate
        {
            get => startDate;
            set
            {
                // DateTime.Equals compares ticks only, so two values with the same clock time but
                // a different Kind count as equal and raise no notification.
                if (DateTime.Equals(startDate, value))
                    return;

                startDate = value;
                OnPropertyChanged();
            }
        }

        private DateTime endDate;
        public DateTime EndDate
        {
            get => endDate;
            set
            {
                if (DateTime.Equals(endDate, value))
                    return;

                endDate = value;
                OnPropertyChanged();
            }
        }

        private string incoterm;
        public string Incoterm
        {
            get => incoterm;
            set
            {
                // Ordinal comparison: a value that differs only in letter case is treated as a
                // change and notifies.
                if (string.Equals(incoterm, value, StringComparison.Ordinal))
                    return;

                incoterm = value;
                OnPropertyChanged();
            }
        }

        private string subsidiary;
        public string Subsidiary
        {
            get => subsidiary;
            set
            {
                if (string.Equals(subsidiary, value, StringComparison.Ordinal))
                    return;

                subsidiary = value;
                OnPropertyChanged();
            }
        }

        private string customerCode;
        public string CustomerCode
        {
            get => customerCode;
            set
            {
                if (string.Equals(customerCode, value, StringComparison.Ordinal))
                    return;

                customerCode = value;
                OnPropertyChanged();
            }
        }

        private string addressCode;
        public string AddressCode
        {
            get => addressCode;
            set
            {
                if (string.Equals(addressCode, value, StringComparison.Ordinal))
                    return;

                addressCode = value;
                OnPropertyChanged();
            }
        }

        private string userCode;
        public string UserCode
        {
            get => userCode;
            set
            {
                if (string.Equals(userCode, value, StringComparison.Ordinal))
                    return;

                userCode = value;
                OnPropertyChanged();
            }
        }

        private string unloadType;
        public string UnloadType
        {
            get => unloadType;
            set
            {
                if (string.Equals(unloadType, value, StringComparison.Ordinal))
                    return;

                unloadType = value;
                OnPropertyChanged();
            }
        }

        private string plate;
        public string Plate
        {
            get => plate;
            set
            {
                if (string.Equals(plate, value, StringComparison.Ordinal))
                    return;

                plate = value;
                OnPropertyChanged();
            }
        }

        private string driver;
        public string Driver
        {
            get => driver;
            set
            {
                if (string.Equals(driver, value, StringComparison.Ordinal))
                    return;

                driver = value;
                OnPropertyChanged();
            }
        }

        private string driverName;
        public string DriverName
        {
            get => driverName;
            set
            {
                if (string.Equals(driverName, value, StringComparison.Ordinal))
                    return;

                driverName = value;
                OnPropertyChanged();
            }
        }

        private string trailer;
        public string Trailer
        {
            get => trailer;
            set
            {
                if (string.Equals(trailer, value, StringComparison.Ordinal))
                    return;

                trailer = value;
                OnPropertyChanged();
            }
        }

        private string dock;
        public string Dock
        {
            get => dock;
            set
            {
                if (string.Equals(dock, value, StringComparison.Ordinal))
                    return;

                dock = value;
                OnPropertyChanged();
            }
        }

        private List<ProductResponseModel> products;
        public List<ProductResponseModel> Products
        {
            get => products;
            set
            {
                // Lists compare by reference: assigning a new list with identical contents still
                // notifies, while changing the current list in place does not, so Orders is not
                // re-announced until a new list is assigned.
                if (Equals(products, value))
                    return;

                products = value;
                // Orders is computed from Products, so bindings to it must be told to re-read
                // whenever the list is replaced.
                OnPropertyChanged(nameof(Orders));
                OnPropertyChanged(nameof(Products));
            }
        }

        private string plantName;
        public string PlantName
        {
            get => plantName;
            set
            {
                if (string.Equals(plantName, value, StringComparison.Ordinal))
                    return;

                plantName = value;
                OnPropertyChanged();
            }
        }

        private bool detailVisible;
        public bool DetailVisible
        {
            get => detailVisible;
            set
            {
                if (detailVisible == value)
                    return;

                detailVisible = value;
                // DetailVisibilityCommand builds a new DelegateCommand on every read, so
                // announcing it makes bound controls fetch a fresh instance.
                OnPropertyChanged(nameof(DetailVisibilityCommand));//Para actualizar el descriptor de acceso
                OnPropertyChanged();
            }
        }

        private SvgImageSource expandIcon;
        public SvgImageSource ExpandIcon
        {
            get => expandIcon;
            set
            {
                // ExpandIcon stays null until DetailVisibilityDelegate first runs, because nothing
                // else in this class assigns it.
                if (Equals(expandIcon, value))
                    return;

                expandIcon = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Distinct order values are joined with a plain comma and no spaces, e.g. products with
        /// orders A, A, B give A,B; reading this while Products is null throws
        /// ArgumentNullException from Select.
        /// </summary>
        public string Orders => string.Join(",", Products.Select(product => product.Order).Distinct());


        public DelegateCommand DetailVisibilityCommand => new DelegateCommand(DetailVisibilityDelegate);

        void DetailVisibilityDelegate()
        {
            // The flag is flipped first so the icon chosen below matches the new state: expanded
            // shows arrow-up, collapsed shows arrow-down.
            DetailVisible = !DetailVisible;

            var iconVisibilityDetail = DetailVisible ? "arrow-up" : "arrow-down";
            // Embedded resource names are the namespace and folder path joined by dots, so this
            // resolves to the arrow-up or arrow-down SVG under Resources/Images/Shared; renaming
            // or moving those files breaks the lookup.
            var path = "LibraryShared.Resources.Images.Shared." + iconVisibilityDetail + ".svg";

            // The assembly is found through ImageResourceExtension's type, so the SVGs must be
            // embedded in the same assembly as that class.
            ExpandIcon = SvgImageSource.FromResource(
               path,
               typeof(LibraryShared.Classes.Extensions.ImageResourceExtension).GetTypeInfo().Assembly);
        }
        #endregion
    }
}
