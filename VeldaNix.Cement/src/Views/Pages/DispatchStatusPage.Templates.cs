using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;

namespace VeldaNix.Cement.Views.Pages
{
    /// <summary>
    /// The template loaders InitializeComponent hands to the trips list: the empty card of
    /// CreateNotFoundTemplate and one card per trip.
    /// </summary>
    public partial class DispatchStatusPage
    {
        private DispatchStatusPage DispatchStatus;

        private sealed class EmptyViewTemplateLoader
        {
            internal DispatchStatusPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateNotFoundTemplate().CreateContent();
        }

        private sealed class ItemTemplateLoader
        {
            internal DispatchStatusPage root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => root.CreateTripView();
        }

        /// <summary>
        /// One trip (TrackingByProductViewModel): its title, state, date, delivery note and
        /// quantity, the delivery-note download once its data arrives, and the GPS tracking
        /// while the truck reports it.
        /// </summary>
        private View CreateTripView()
        {
            var tripStack = new StackLayout { Spacing = 5 };

            var position = new Label { Style = (Style)Application.Current.Resources["SubTitleStyle"] };
            position.SetBinding(Label.TextProperty, "Position");
            tripStack.Children.Add(position);

            var status = new Label { FontFamily = "Trade" };
            status.SetBinding(Label.TextProperty, "DispatchModel.Message");
            status.SetBinding(Label.TextColorProperty, "DispatchModel.Color");
            tripStack.Children.Add(status);

            tripStack.Children.Add(CreateTripRow("Fecha", "OfficeDate"));
            tripStack.Children.Add(CreateTripRow("Remisión", "Remission"));
            tripStack.Children.Add(CreateTripRow("Cantidad", "Quantity"));

            var download = new Button { Text = "DESCARGAR REMISIÓN", TextColor = (Color)Application.Current.Resources["WhiteColor"], BackgroundColor = (Color)Application.Current.Resources["BlueColor"] };
            download.SetBinding(Button.CommandProperty, "DownloadRemissionEvent");
            download.SetBinding(IsVisibleProperty, "RemissionData", converter: new IsNotNullOrEmptyConverter());
            tripStack.Children.Add(download);

            var gps = new Button { Text = "VER UBICACIÓN", TextColor = (Color)Application.Current.Resources["WhiteColor"], BackgroundColor = (Color)Application.Current.Resources["BlueColor"] };
            gps.SetBinding(Button.CommandProperty, "GoToGpsCommand");
            gps.SetBinding(IsVisibleProperty, "IsGpsActive");
            tripStack.Children.Add(gps);

            return new Frame
            {
                Margin = new Thickness(0, 0, 0, 10),
                CornerRadius = 10,
                BackgroundColor = (Color)Application.Current.Resources["ContainerColor"],
                Content = tripStack
            };
        }

        private static View CreateTripRow(string caption, string path)
        {
            var value = new Label { FontSize = (double)Application.Current.Resources["Micro"], HorizontalOptions = LayoutOptions.EndAndExpand };
            value.SetBinding(Label.TextProperty, path);
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { new Label { Text = caption, FontSize = (double)Application.Current.Resources["Micro"] }, value }
            };
        }
    }
}
