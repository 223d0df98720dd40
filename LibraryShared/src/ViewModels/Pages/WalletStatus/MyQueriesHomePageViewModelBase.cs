/*
 * Hosts a tabbed queries home page whose single tab shows the wallet status view, and lets the
 * user choose a project account. The constructor builds the tab list, selects that tab and makes
 * its view current. SelectOptionCommand fetches projects from the subclass and opens
 * SelectAccountPopupPage with them under the key "AccountList". When the page is navigated to with
 * a "SelectedAccount" parameter, the value is stored and passed to the subclass through
 * SetAccountSelected before the base handler runs.
 */
using LibraryShared.Classes.Extensions;
using LibraryShared.Classes.Helpers;
using LibraryShared.Classes.Interfaces;
using LibraryShared.Views.Pages.MyQueries.WalletStatus;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace LibraryShared.ViewModels.Pages.WalletStatus
{
   public abstract class MyQueriesHomePageViewModelBase : ViewModelBase
   {
      public abstract Task<List<object>> GetProyects();
      public abstract void SetAccountSelected(object SelectedAccount);

      private List<TabOption> _tabOptions;
      public List<TabOption> TabOptions
      {
         get => _tabOptions;
         set
         {
            // Comparing through the getter reads the same field, so assigning the current list
            // raises no notification.
            if (Equals(TabOptions, value)) return;
            _tabOptions = value;
            OnPropertyChanged(nameof(TabOptions));
         }
      }

      private ContentView _currentView;
      public ContentView CurrentView
      {
         get => _currentView;
         set
         {
            if (Equals(_currentView, value)) return;
            _currentView = value;
            OnPropertyChanged(nameof(CurrentView));
         }
      }

      private TabOption _selectedTab;
      public TabOption SelectedTab
      {
         get => _selectedTab;
         set
         {
            if (Equals(_selectedTab, value)) return;
            _selectedTab = value;
            OnPropertyChanged(nameof(SelectedTab));
         }
      }

      private object _selectedAccount;
      public object SelectedAccount
      {
         get => _selectedAccount;
         set
         {
            if (Equals(_selectedAccount, value)) return;
            _selectedAccount = value;
            OnPropertyChanged(nameof(SelectedAccount));
         }
      }

      private string _projectTitle;
      public string ProjectTitle
      {
         get => _projectTitle;
         set
         {
            // string.Equals is an ordinal comparison and treats two nulls as equal, so clearing an
            // already null title notifies nothing.
            if (string.Equals(_projectTitle, value)) return;
            _projectTitle = value;
            OnPropertyChanged(nameof(ProjectTitle));
         }
      }

      public DelegateCommand SelectOptionCommand { get; }

      public WalletStatusHomeViewBase WalletStatusHome { get; }

      public MyQueriesHomePageViewModelBase(INavigationService navigationService)
     : base(navigationService)
      {
         TabOptions = new List<TabOption>
         {
           new TabOption
           {
            Name = "Estado de cartera",
            IsSelected = true,
            ViewToShow = WalletStatusHome = new WalletStatusHomeViewBase()
           }
         };

         // First() cannot throw here because the list was just built with one element; SelectedTab
         // and CurrentView both start on that tab.
         SelectedTab = TabOptions.First();
         CurrentView = TabOptions.First().ViewToShow;

         SelectOptionCommand = new DelegateCommand(SelectOptionCommandExecute);
      }

      public override void OnNavigatedTo(INavigationParameters parameters)
      {
         // Without the key, the previous selection is kept and the subclass is not called.
         if (parameters.ContainsKey("SelectedAccount"))
         {
            SelectedAccount = parameters.GetValue<object>("SelectedAccount");
            // The subclass is called whenever the key is present, even when the setter skipped an
            // equal value.
            SetAccountSelected(SelectedAccount);
         }

         base.OnNavigatedTo(parameters);
      }

      public override void OnNavigatedFrom(INavigationParameters parameters)
      {
         base.OnNavigatedFrom(parameters);
      }

      public abstract string SelectProjectIcon { get; }

      private async void SelectOptionCommandExecute()
      {
         try
         {
            List<object> proyects = await GetProyects();
            // The project list is handed to the popup as a navigation parameter; the chosen
            // account returns to this page through OnNavigatedTo under "SelectedAccount".
            var parameters = new NavigationParameters { { "AccountList", proyects } };
            await NavigationService.NavigateAsync("SelectAccountPopupPage", parameters, true, true);
         }

         catch (Exception ex)
         {
            // Errors from fetching the projects or from opening the popup are both routed here.
            await ExceptionHelper.Handle(ex, this);
         }

      }
   }
}
