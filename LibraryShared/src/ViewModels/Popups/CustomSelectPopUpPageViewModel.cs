/*
 * Shows a pick-list popup built from a sequence passed in navigation parameters and returns the
 * chosen entry to the page that opened it. Initialize reads the "Source" sequence and an optional
 * "Key", then LoadData wraps each source item in a CustomSelectViewModel, subscribes Item_Select
 * to its Select event and publishes the result as ItemsSource. Choosing an item navigates back
 * with its Description under "ItemSelected" and the stored key under "Key". BackCommand goes back
 * with no parameters.
 */
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace LibraryShared.ViewModels.Popups
{
    public class CustomSelectPopUpPageViewModel : ViewModelBase
    {
        /// <summary>
        /// The getter builds a new DelegateCommand on every read, so each binding gets its own
        /// instance.
        /// </summary>
        public ICommand BackCommand => new DelegateCommand(async () => await GoBack());

        private System.Collections.Generic.ICollection<CustomSelectViewModel> _itemsSource;

        public System.Collections.Generic.ICollection<CustomSelectViewModel> ItemsSource
        {
            get => _itemsSource;
            set
            {
                // For collections Equals compares references, so assigning the same instance again
                // raises no change notification.
                if (Equals(ItemsSource, value)) return;
                _itemsSource = value;
                OnPropertyChanged();
            }
        }

        private IEnumerable<dynamic> _sources;
        /// <summary>
        /// Passed back unchanged with the selection so the caller can tell which request the answer
        /// belongs to. It stays null when "Key" is not supplied.
        /// </summary>
        private string _key;

        public CustomSelectPopUpPageViewModel(INavigationService navigationService) : base(navigationService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Source"))
            {
                _sources = parameters.GetValue<IEnumerable<dynamic>>("Source");
            }

            if (parameters.ContainsKey("Key"))
            {
                _key = parameters.GetValue<string>("Key");
            }
            // LoadData has to run after _sources is read. "Source" is a precondition: with it
            // absent, _sources is null and the foreach in LoadData throws.
            LoadData();
            base.Initialize(parameters);
        }

        private void LoadData()
        {
            var _listResponse = new List<CustomSelectViewModel>();
            try
            {
                using (LoadingComponent.Show())
                {
                    foreach (var item in _sources)
                    {
                        // Each item is dynamic, so the assignment to Description is bound at run
                        // time and throws there if the item's type does not fit.
                        _listResponse.Add(new CustomSelectViewModel
                        {
                            Description = item,
                        });
                    }

                    // Every item reports itself as the sender of Select, which is how Item_Select
                    // knows which entry was chosen.
                    _listResponse.ForEach(item => { item.Select += Item_Select; });
                }

                ItemsSource = new ObservableCollection<CustomSelectViewModel>(_listResponse);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private async Task Item_Select(object sender)
        {
            // The cast relies on only CustomSelectViewModel items from LoadData being wired to
            // this handler.
            var value = (CustomSelectViewModel)sender;
            var parameters = new NavigationParameters
            {
                { "ItemSelected", value.Description},
                { "Key", _key},
            };

            await NavigationService.GoBackAsync(parameters);
        }

        private async Task GoBack()
        {
            await NavigationService.GoBackAsync();
        }
    }
}
