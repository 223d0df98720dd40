using LibraryShared.ViewModels;
using Prism.Navigation;

namespace LibraryOrder.Welronex.ViewModels.Pages.PlaceOrder
{
    /// <summary>
    /// Modal opened by the welronexe home with the parameters of a finished order flow; it shows the
    /// value that came under its key as it is: no code places or edits a welronexe order, so
    /// nothing gives the value a type.
    /// </summary>
    public abstract class OrderResultPageViewModelBase : ViewModelBase
    {
        private readonly string _key;

        private object _order;
        public object Order
        {
            get => _order;
            set => SetProperty(ref _order, value);
        }

        protected OrderResultPageViewModelBase(INavigationService navigationService, string key) : base(navigationService)
        {
            _key = key;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.TryGetValue(_key, out object order))
                Order = order;
        }
    }
}
