using System.ComponentModel;
using LibraryComplement.Cement.ViewModels.Pages.MyProfile;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Xamarin.Forms.Xaml;

namespace LibraryComplement.Cement.Views.Pages.MyProfile
{
    /// <summary>
    /// Delivery address creation. Leaving the address field validates and locates it; leaving the
    /// district or complement fields hands them to the view model; the map follows the location.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProfileHomePage : ContentPage
    {
        public MyProfileHomePage()
        {
            InitializeComponent();
        }

        private MyProfileHomePageViewModel ViewModel => BindingContext as MyProfileHomePageViewModel;

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (ViewModel != null)
                ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private async void OnAddressUnfocused(object sender, FocusEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ViewModel?.AddressLabel))
                await ViewModel.SetAddress();
        }

        private void OnNeighborhoodUnfocused(object sender, FocusEventArgs e) => ViewModel?.SetDistrictCommand.Execute(null);

        private void OnComplementUnfocused(object sender, FocusEventArgs e) => ViewModel?.SetComplementCommand.Execute(null);

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(MyProfileHomePageViewModel.Location) || ViewModel.Location == null)
                return;

            var position = new Position(ViewModel.Location.Latitude, ViewModel.Location.Longitude);
            addressMap.Pins.Clear();
            addressMap.Pins.Add(new Pin { Label = ViewModel.AddressLabel, Position = position });
            addressMap.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMeters(500)), true);
        }
    }
}
