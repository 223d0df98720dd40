/*
 * Lets the user pick one time slot from a list of availability segments and returns it to the
 * previous page. Initialize maps the segments passed in as AccountList into row view models and
 * subscribes to each row's Select event. The row the user selects is mapped back to a segment
 * model and sent back through navigation.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Cemento.Resources;
using Domain.Response.Schedule.AvailableSchedules;
using LibraryShared.Cement.Views.Popups.Schedulig;
using LibraryShared.ViewModels;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LibraryShared.Cement.ViewModels.Popups.Scheduling
{
    public class SelectHoursPopupPageViewModel : ViewModelBase
    {
        private IMapper _mapper;
        private ObservableCollection<HourRangeScheduleViewModel> hourRange;

        public ObservableCollection<HourRangeScheduleViewModel> HourRange
        {
            get => hourRange;
            set
            {
                // Compares against the current list through the getter, so assigning the same
                // instance raises no notification.
                if (Equals(HourRange, value)) return;
                hourRange = value;
                RaisePropertyChanged();
            }
        }

        public SelectHoursPopupPageViewModel(
            INavigationService navigationService,
            IMapperDependency mapperDependency) : base(navigationService)
        {
            _mapper = mapperDependency.GetMapper();
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            var accounts = parameters.GetValue<List<AvailabilitySegmentModel>>("AccountList");

            var viewModels = SetupViewModels(accounts);

            HourRange = new ObservableCollection<HourRangeScheduleViewModel>(viewModels);
        }

        private List<HourRangeScheduleViewModel> SetupViewModels(List<AvailabilitySegmentModel> filteredAccounts)
        {
            // AutoMapper builds a new list of row view models, and each is subscribed below, so a
            // selection from any row reaches HoursSelected.
            var viewModels = _mapper.Map<List<HourRangeScheduleViewModel>>(filteredAccounts);
            viewModels.ForEach(account => account.Select += HoursSelected);
            return viewModels;
        }

        private async Task HoursSelected(HourRangeScheduleViewModel sender)
        {
            // Maps the row back to the domain type so the caller receives an
            // AvailabilitySegmentModel, not the view model, under the key SelectedHour.
            AvailabilitySegmentModel hourSelectedModel = _mapper.Map<AvailabilitySegmentModel>(sender);

            var parameters = new NavigationParameters
            {
                { "SelectedHour", hourSelectedModel },
            };

            await NavigationService.GoBackAsync(parameters);
        }
    }
}
