/*
 * Card view exposing one one-way bindable Product for its XAML to display; the code-behind only
 * loads the markup and guards the setter.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.Views.Partials.Cards
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailCardView : ContentView
    {
        public static readonly BindableProperty ProductProperty = BindableProperty.Create(
           propertyName: "Product",
            returnType: typeof(Domain.Response.MinimumOrder.VehicleGroupingProductResponseModel),
            declaringType: typeof(ProductDetailCardView),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public Domain.Response.MinimumOrder.VehicleGroupingProductResponseModel Product
        {
            get => (Domain.Response.MinimumOrder.VehicleGroupingProductResponseModel)GetValue(ProductProperty);

            set
            {
                // object.Equals defers to the model's Equals override if it has one, else to
                // reference identity; an equal value skips the store and the notification.
                if (object.Equals(Product, value)) return;
                SetValue(ProductProperty, value);
                OnPropertyChanged();
            }
        }

        public ProductDetailCardView()
        {
            InitializeComponent();
        }
    }
}
