/*
 * Backs a popup for choosing one string from a list. OnNavigatedTo copies the StatusList
 * parameter, maps each entry through AutoMapper to a StatusViewModel and shows the results. Typing
 * into Status filters the list again through OnStatusChanged. Selecting an item returns to the
 * previous page with that item as SelectedStatus.
 */
using AutoMapper;
using LibraryShared.ViewModels.Domain;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Base.Dependencies.Mapper;

namespace LibraryShared.ViewModels.Popups
{
	public class SelectStringPopupPageViewModel : ViewModelBase
	{
		private IMapper _mapper;
		private NavigationMode _navigationMode;
		private ICollection<string> _statusList;
		private string _status;
		private ICollection<StatusViewModel> _statusViewModel;

		public NavigationMode NavigationMode
		{
			get => _navigationMode;
			set
			{
				SetProperty(ref _navigationMode, value);
			}
		}

		public ICollection<string> StatusList
		{
			get => _statusList;
			set
			{
				SetProperty(ref _statusList, value);
			}
		}

		public string Status
		{
			get => _status;
			set
			{
				// OnStatusChanged runs only when the text actually changes, so the list is
				// filtered again on each edit.
				SetProperty(ref _status, value, OnStatusChanged);
			}
		}

		public ICollection<StatusViewModel> StatusViewModel
		{
			get => _statusViewModel;
			set
			{
				SetProperty(ref _statusViewModel, value);
			}
		}

		public SelectStringPopupPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency) : base(navigationService)
		{
			_mapper = mapperDependency.GetMapper();
		}

		public override void OnNavigatedTo(INavigationParameters parameters)
		{
			NavigationMode = parameters.GetNavigationMode();
			// Entries arrive as objects and are cast to string in GetStatusList, so each one must
			// be a string. The parameter must also be present, because it is enumerated.
			var statusList = parameters.GetValue<IEnumerable<object>>("StatusList");
			StatusList = new ObservableCollection<string>(GetStatusList(statusList));
			LoadData();
			base.OnNavigatedTo(parameters);
		}

		public void OnStatusChanged()
		{
			if (StatusList == null)
				return;

			List<StatusViewModel> items = SetupViewModels(StatusList);
			if (string.IsNullOrEmpty(Status))
				StatusViewModel = new ObservableCollection<StatusViewModel>(items);
			else
			{
				// Both sides are upper-cased and the search text is trimmed, so the match ignores
				// case and outer spaces: for example, " pend" keeps "Pendiente".
				IEnumerable<string> filteredStatus = StatusList.Where(x => x.ToString().ToUpper().Contains(Status.ToUpper().Trim()));
				items = SetupViewModels(filteredStatus);
				StatusViewModel = new ObservableCollection<StatusViewModel>(items);
			}
		}

		private void LoadData()
		{
			List<StatusViewModel> items = SetupViewModels(StatusList);
			StatusViewModel = new ObservableCollection<StatusViewModel>(items);
		}

		private List<StatusViewModel> SetupViewModels(IEnumerable<string> filteredStatus)
		{
			// Each call maps new view models and attaches Status_Select to each one.
			var items = _mapper.Map<List<StatusViewModel>>(filteredStatus);
			items.ForEach(status => {
				status.Select += Status_Select;
			});
			return items;
		}

        private ICollection<string> GetStatusList(IEnumerable<object> obj)
        {
            var collection = new System.Collections.ObjectModel.Collection<string>();
            foreach (var item in obj)
            {
                collection.Add((string)item);
            }
            return collection;
        }

        private async Task Status_Select(object sender)
		{
			var parameters = new NavigationParameters();
			// The item handed over by the Select event is passed back unchanged.
			parameters.Add("SelectedStatus", sender);
			await NavigationService.GoBackAsync(parameters);
		}
	}
}
