/*
 * Offers the contact-time options as a selectable list and returns the one the user picks to the
 * previous page. The list is built once in the constructor from TimeToContactEnum and mapped to
 * view models whose Select event closes the popup. Navigation parameters play no part in what is
 * shown.
 */
using AutoMapper;
using Common.Base.Dependencies.Mapper;
using Common.Cemento.Enum;
using LibraryShared.Cement.ViewModels.Domain;
using LibraryShared.ViewModels;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryShared.Cement.ViewModels.Popups
{
    public class SelectContactTimePopupPageViewModel : ViewModelBase
    {
        private IMapper _mapper;
        private List<TimeToContact> _timeToContacts;
        private ICollection<TimeToContactViewModel> _timeToContactViewModels;

        public List<TimeToContact> TimeToContactList
        {
            get => _timeToContacts;
            set
            {
                if (Equals(TimeToContactList, value)) return;
                _timeToContacts = value;
                RaisePropertyChanged();
            }
        }

        public ICollection<TimeToContactViewModel> TimeToContactViewModel
        {
            get => _timeToContactViewModels;
            set
            {
                if (Equals(TimeToContactViewModel, value)) return;
                _timeToContactViewModels = value;
                RaisePropertyChanged();
            }
        }

        public SelectContactTimePopupPageViewModel(
            INavigationService navigationService,
            IMapperDependency mapper) : base(navigationService)
        {
            _mapper = mapper.GetMapper();
            TimeToContactList = TimeToContactEnum.GetCompletList();
            // Drops the final entry of the complete list so it is never offered. On an empty list
            // LastOrDefault gives null and Remove then just returns false.
            TimeToContactList.Remove(TimeToContactList.LastOrDefault());
            LoadData();
        }

        private void LoadData()
        {
            var timeToContactViewModels = SetupViewModels(TimeToContactList);
            // Built after TimeToContactList is trimmed, so the removed entry gets no view model.
            TimeToContactViewModel = new ObservableCollection<TimeToContactViewModel>(timeToContactViewModels);
        }

        private List<TimeToContactViewModel> SetupViewModels(List<TimeToContact> filteredTimeToContact)
        {
            var viewModels = _mapper.Map<List<TimeToContactViewModel>>(filteredTimeToContact);
            viewModels.ForEach(time => time.Select += Value_Select);
            return viewModels;
        }

        /// <summary>
        /// The sender is passed back as-is under TimeToContactSelected, without being mapped to
        /// TimeToContact, so the receiver gets whatever object raised Select.
        /// </summary>
        private async Task Value_Select(object sender)
        {
            var parameters = new NavigationParameters
            {
                { "TimeToContactSelected", sender },
            };

            await NavigationService.GoBackAsync(parameters);
        }
    }
}
