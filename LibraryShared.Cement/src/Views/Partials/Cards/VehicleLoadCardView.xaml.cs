/*
 * Card showing one vehicle's load. When Vehicle is set, OnPropertyChanged fills the loaded
 * quantity, capacity, progress bar and percentage label, and colours the bar by whether the
 * minimum percentage is reached. VehicleIndex sets the vehicle number label. Both names are
 * handled in the override instead of the base.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Partials.Cards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleLoadCardView : ContentView
    {
        public static readonly BindableProperty VehicleProperty = BindableProperty.Create(
          propertyName: "Vehicle",
           returnType: typeof(Domain.Response.MinimumOrder.VehicleGroupingVehicleResponseModel),
           declaringType: typeof(VehicleLoadCardView),
           defaultValue: null,
           defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty VehicleIndexProperty = BindableProperty.Create(
         propertyName: "VehicleIndex",
          returnType: typeof(string),
          declaringType: typeof(VehicleLoadCardView),
          defaultValue: string.Empty,
          defaultBindingMode: BindingMode.OneWay);

        public Domain.Response.MinimumOrder.VehicleGroupingVehicleResponseModel Vehicle
        {
            get => (Domain.Response.MinimumOrder.VehicleGroupingVehicleResponseModel)GetValue(VehicleProperty);

            set
            {
                if (object.Equals(Vehicle, value)) return;
                SetValue(VehicleProperty, value);
                OnPropertyChanged();
            }
        }

        public string VehicleIndex
        {
            get => (string)GetValue(VehicleIndexProperty);

            set
            {
                if (string.Equals(VehicleIndex, value, StringComparison.Ordinal)) return;
                SetValue(VehicleIndexProperty, value);
                OnPropertyChanged();
            }
        }

        public VehicleLoadCardView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            switch (propertyName)
            {
                // Vehicle must be non-null whenever this name is raised, as every line below
                // dereferences it.
                case "Vehicle":
                    // Loaded amount is capacity minus what remains, shown to one decimal:
                    // MaximumQuantity 35 and RemainingAmount 12.5 give 22.5 under a culture using
                    // a dot.
                    vehicleLoad.Text = (Vehicle.MaximumQuantity - Vehicle.RemainingAmount).ToString("N1");
                    vehicleAmount.Text = Vehicle.MaximumQuantity.ToString();
                    // Percentage runs 0 to 100 while Progress expects 0 to 1: 64.3 gives 0.643 and
                    // the label 64 %. Math.Round rounds halves to even, so 62.5 shows 62 %.
                    pBar.Progress = Vehicle.Percentage / 100;
                    percentage.Text = $"{Math.Round(Vehicle.Percentage)} %";

                    // Reaching the minimum exactly counts as enough and gives green. The colours
                    // come from application resources, which must define both keys.
                    if (Vehicle.PercentageMin <= Vehicle.Percentage)
                    {
                        pBar.ProgressColor = (Color)Application.Current.Resources["DarkGreenColor"];
                    }
                    else {
                        pBar.ProgressColor = (Color)Application.Current.Resources["OrangeColor"];
                    }

                    break;

                case "VehicleIndex":
                    vehicleNumber.Text = (VehicleIndex);
                    break;

                default:
                    base.OnPropertyChanged(propertyName);
                    break;
            }
        }
    }
}
