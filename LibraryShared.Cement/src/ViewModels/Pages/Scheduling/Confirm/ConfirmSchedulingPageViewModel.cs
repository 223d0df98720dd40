/*
 * Prepares the screen shown after a schedule is confirmed. On navigation it reads the orders, the
 * confirmation response, the driver, the vehicle, the chosen time segment and the totals from the
 * navigation parameters, and exposes them as bindable properties that only this class can set. The
 * orders list is changed in place so each entry shows in confirmation mode with scheduling turned
 * off, and the order flagged as main is passed to the base Initialize. The signed-in user's email
 * is fetched first, so every other property is assigned only after that call completes.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Domain.Base.Services.PortalLogin;
using Domain.Response.Schedule;
using Domain.Response.Schedule.AvailableSchedules;
using Domain.Response.Schedule.ConfirmSchedule;
using LibraryShared.Cement.Views.Pages.Scheduling;
using LibraryShared.ViewModels;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling.Confirm
{
    public class ConfirmSchedulingPageViewModel : ScheduleViewModelBase
    {
        IUserPortalLoginService _userPortalLogin;
        IMapper _mapper;

        #region Public Properties

        private ConfirmScheduleResponseModel confirmationResponse;
        public ConfirmScheduleResponseModel ConfirmationResponse
        {
            get => confirmationResponse;
            // Setters are private because values come only from Initialize; each setter skips
            // notification when Equals reports the same value, so assigning an identical reference
            // raises no PropertyChanged.
            private set
            {
                if (Equals(confirmationResponse, value))
                    return;

                confirmationResponse = value;
                OnPropertyChanged();
            }
        }

        private DriverInfoModel driver;
        public DriverInfoModel Driver
        {
            get => driver;
            private set
            {
                if (Equals(driver, value))
                    return;

                driver = value;
                OnPropertyChanged();
            }
        }

        private VehicleInfoViewModel vehicle;
        public VehicleInfoViewModel Vehicle
        {
            get => vehicle;
            private set
            {
                if (Equals(vehicle, value))
                    return;

                vehicle = value;
                OnPropertyChanged();
            }
        }

        private AvailabilitySegmentModel hourSelected;
        public AvailabilitySegmentModel HourSelected
        {
            get => hourSelected;
            private set
            {
                if (Equals(hourSelected, value))
                    return;

                hourSelected = value;
                OnPropertyChanged();
            }
        }

        private int totalWeight;
        public int TotalWeight
        {
            get => totalWeight;
            private set
            {
                if (totalWeight == value)
                    return;

                totalWeight = value;
                OnPropertyChanged();
            }
        }

        private int totalBags;
        public int TotalBags
        {
            get => totalBags;
            private set
            {
                if (totalBags == value)
                    return;

                totalBags = value;
                OnPropertyChanged();
            }
        }

        private List<OrderInfoViewModel> orders;
        public List<OrderInfoViewModel> Orders
        {
            get => orders;
            private set
            {
                if (Equals(Orders, value))
                    return;

                orders = value;
                OnPropertyChanged();
            }
        }

        private string userMail;
        public string UserMail
        {
            get => userMail;
            private set
            {
                // Ordinal comparison, so an email that differs only in letter case still counts as
                // a change and notifies.
                if (string.Equals(userMail, value, StringComparison.Ordinal))
                    return;

                userMail = value;
                OnPropertyChanged();
            }
        }
        #endregion

        public ConfirmSchedulingPageViewModel(INavigationService navigationService,
            IUserPortalLoginService userPortalLogin,
            IMapperDependency mapperDependency)
            : base(navigationService)
        {
            _userPortalLogin = userPortalLogin;
            // The mapper is pulled once from the dependency wrapper here and kept for the life of
            // the view model.
            _mapper = mapperDependency.GetMapper();
        }

        /// <summary>
        /// async void means Prism calls this without awaiting it: the parameter reads below run
        /// only after the user-info call returns, and an exception thrown here cannot be caught by
        /// the caller.
        /// </summary>
        public async override void Initialize(INavigationParameters parameters)
        {
            var ordersViewModel = parameters.GetValue<List<OrderInfoViewModel>>("OrderToSchedule");
            UserMail = (await _userPortalLogin.GetUserInfoAsync()).Email;

            // Orders are flagged before the main order is looked up; if the OrderToSchedule list
            // is null, the foreach in GetOrdersData throws NullReferenceException.
            GetOrdersData(ordersViewModel);

            // First throws InvalidOperationException when no order has IsMainOrder set; when
            // several do, the earliest one in list order is used.
            var mainOrderData = ordersViewModel.First(order => order.IsMainOrder);

            base.Initialize(parameters, mainOrderData);

            ConfirmationResponse = parameters.GetValue<ConfirmScheduleResponseModel>("ConfirmScheduleResponse");
            Driver = parameters.GetValue<DriverInfoModel>("Driver");
            Vehicle = parameters.GetValue<VehicleInfoViewModel>("VehiclePlate");
            HourSelected = parameters.GetValue<AvailabilitySegmentModel>("SelectedHour");
            TotalWeight = parameters.GetValue<int>("TotalWeight");
            TotalBags = parameters.GetValue<int>("TotalBags");
        }

        /// <summary>
        /// Changes the caller's OrderInfoViewModel instances directly rather than copies, so the
        /// objects the previous page passed now have Confirmation set to true and EnableSchedule
        /// set to false; that same list then becomes Orders.
        /// </summary>
        private void GetOrdersData(List<OrderInfoViewModel> orderInfoViewModels)
        {
            foreach (var orderInfo in orderInfoViewModels)
            {
                orderInfo.Confirmation = true;
                orderInfo.EnableSchedule = false;
            }

            Orders = orderInfoViewModels;
        }
    }
}
