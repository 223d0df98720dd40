/*
 * Backs a month-picker popup. Initialize copies the MonthList parameter, maps each month through
 * AutoMapper to a DateViewModel and shows the results in MonthViewModel. Each item's Select event
 * is wired to Month_Select, which returns to the previous page with the chosen month as
 * SelectedMonth. OnStatusChanged rebuilds the list filtered by the Month text, matching it against
 * Spanish (es-CO) month names.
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
using System.Globalization;

namespace LibraryShared.ViewModels.Popups
{
	public class SelectMonthPopupPageViewModel : ViewModelBase
	{
		private IMapper _mapper;
		private NavigationMode _navigationMode;
		private ICollection<DateTime> _monthList;
		private string _month;
		private ICollection<DateViewModel> _monthViewModel;

		public NavigationMode NavigationMode
		{
			get => _navigationMode;
			set
			{
				SetProperty(ref _navigationMode, value);
			}
		}

		public ICollection<DateTime> MonthList
		{
			get => _monthList;
			set
			{
				SetProperty(ref _monthList, value);
			}
		}

		public string Month
		{
			get => _month;
			set
			{
				SetProperty(ref _month, value);
			}
		}

		public ICollection<DateViewModel> MonthViewModel
		{
			get => _monthViewModel;
			set
			{
				SetProperty(ref _monthViewModel, value);
			}
		}

		/// <summary>
		/// Month names are rendered in Colombian Spanish, so filtering works on names such as
		/// "ENERO" and not on English ones.
		/// </summary>
		private CultureInfo _culture = new CultureInfo("es-CO");

		public SelectMonthPopupPageViewModel(INavigationService navigationService, IMapperDependency mapperDependency) : base(navigationService)
		{
			_mapper = mapperDependency.GetMapper();
		}

		public override void Initialize(INavigationParameters parameters)
		{
			NavigationMode = parameters.GetNavigationMode();
            // The MonthList parameter must be supplied, because GetMonthList enumerates it.
            var monthList = parameters.GetValue<IEnumerable<DateTime>>("MonthList");
			MonthList = new ObservableCollection<DateTime>(GetMonthList(monthList));
            LoadData();
			base.Initialize(parameters);
		}

		public void OnStatusChanged()
		{
            // Skips filtering until Initialize has filled MonthList.
            if (MonthList == null)
                return;
            List<DateViewModel> items = SetupViewModels(MonthList);
			if (string.IsNullOrEmpty(Month))
				MonthViewModel = new ObservableCollection<DateViewModel>(items);
			else
			{
				// Each month is formatted as its full name in upper case and kept when that name
				// contains Month. The comparison is case-sensitive, so Month must be upper case:
				// for example, "ABR" keeps April ("ABRIL").
				IEnumerable<DateTime> itemList = MonthList.Where(x => x.ToString("MMMM", _culture).ToUpper().Contains(Month));
				items = SetupViewModels(itemList);
				MonthViewModel = new ObservableCollection<DateViewModel>(items);
			}
		}

		private void LoadData()
		{
			List<DateViewModel> items = SetupViewModels(MonthList);
			MonthViewModel = new ObservableCollection<DateViewModel>(items);
		}

		private List<DateViewModel> SetupViewModels(IEnumerable<DateTime> filteredMonth)
		{
			// Each call maps a fresh set of view models, and each one gets its Select handler
			// attached here.
			var items = _mapper.Map<List<DateViewModel>>(filteredMonth);
			items.ForEach(month => {
				month.Select += Month_Select;
			});
			return items;
		}

        private ICollection<DateTime> GetMonthList(IEnumerable<DateTime> obj)
        {
            var collection = new System.Collections.ObjectModel.Collection<DateTime>();
            foreach (var item in obj)
            {
                collection.Add(item);
            }
            return collection;
        }

        private async Task Month_Select(DateTime sender)
		{
			var parameters = new NavigationParameters();
			parameters.Add("SelectedMonth", sender);
			await NavigationService.GoBackAsync(parameters);
		}
	}
}
