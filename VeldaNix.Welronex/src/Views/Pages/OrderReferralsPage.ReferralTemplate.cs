/*
 * Builds in code, without XAML, the visual tree for one referral card on the order referrals page
 * and returns its root layout. LoadReferralTemplate nests a frame holding a header with remission
 * and mixer numbers, a ReferralStatusView, three OrderInfoItemView rows divided by CreateSeparator
 * lines, and a tappable GPS location panel. Most values bind against the card's binding context
 * (paths under "Detalles" and the status icon and colour properties), while the delivery date
 * binds through the page itself. Styles, colours and converters come through FindResource, which
 * checks page resources before application resources, and images come through LoadImage.
 */
using System.Windows.Input;
using FFImageLoading.Svg.Forms;
using VeldaNix.Welronex.Views.Partials;
using LibraryShared.Classes.Extensions;
using LibraryShared.Views.Partials.Items;
using Prism.Navigation.Xaml;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace VeldaNix.Welronex.Views.Pages {
    public partial class OrderReferralsPage : ContentPage {

        /// <summary>
        /// Each call builds a new, unshared tree; the object return type matches the
        /// Func&lt;object&gt; that a Xamarin.Forms DataTemplate constructor accepts.
        /// </summary>
        private object LoadReferralTemplate() {
            // Zero spacing stacks children flush, and the bottom margin of 10 separates one card
            // from the next.
            var root = new StackLayout {
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, 10)
            };

            var panel = new Frame {
                BackgroundColor = (Color)FindResource("GrayTabbed"),
                Padding = new Thickness(10)
            };

            var content = new StackLayout();

            var header = new StackLayout { Orientation = StackOrientation.Horizontal };

            var remissionImage = new SvgCachedImage {
                HeightRequest = 60,
                WidthRequest = 60,
                Source = LoadImage("Welronexe.Consult.remission-button")
            };
            header.Children.Add(remissionImage);

            // The row string is converted the way XAML would convert it; the title stays in the
            // default row 0 and remissionInfo is moved to row 1 below.
            var headerGrid = new Grid {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, Auto"),
                Margin = new Thickness(20, 0, 0, 0)
            };

            var remissionTitle = new Label {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Style = (Style)FindResource("MainStyle"),
                Text = "Número de remisión"
            };
            headerGrid.Children.Add(remissionTitle);

            var remissionInfo = new StackLayout { Orientation = StackOrientation.Horizontal };
            // Without this row assignment both children would sit in row 0 and overlap.
            Grid.SetRow(remissionInfo, 1);

            var remissionLabel = new Label {
                FontSize = (double)FindResource("Title"),
                Style = (Style)FindResource("SubTitleStyle")
            };
            remissionLabel.SetBinding(Label.TextProperty, "Detalles.Remision");
            // While the bound Detalles.Remision equals the string "-", the setter shows "N/A"
            // instead, so "-" displays as N/A while a value such as "1234" displays unchanged.
            var remissionTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("Detalles.Remision"),
                Value = "-"
            };
            remissionTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "N/A" });
            remissionLabel.Triggers.Add(remissionTrigger);
            remissionInfo.Children.Add(remissionLabel);

            // Fixed text between the remission and mixer numbers, which share one horizontal row.
            var mixerSeparator = new Label {
                FontSize = (double)FindResource("Title"),
                Text = " - MIXER ",
                Style = (Style)FindResource("SubTitleStyle")
            };
            remissionInfo.Children.Add(mixerSeparator);

            var mixerLabel = new Label {
                FontSize = (double)FindResource("Title"),
                Style = (Style)FindResource("SubTitleStyle")
            };
            mixerLabel.SetBinding(Label.TextProperty, "Detalles.Mixer");
            // Same rule as the remission label: a mixer value of "-" is shown as "N/A".
            var mixerTrigger = new DataTrigger(typeof(Label)) {
                Binding = new Binding("Detalles.Mixer"),
                Value = "-"
            };
            mixerTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "N/A" });
            mixerLabel.Triggers.Add(mixerTrigger);
            remissionInfo.Children.Add(mixerLabel);

            headerGrid.Children.Add(remissionInfo);
            header.Children.Add(headerGrid);
            content.Children.Add(header);

            var referralStatus = new ReferralStatusView();
            // Each bindable property binds to the property of the same name on the card's binding
            // context, so that object must expose all nine icon and colour values.
            referralStatus.SetBinding(ReferralStatusView.LoadingIconProperty, "LoadingIcon");
            referralStatus.SetBinding(ReferralStatusView.LoadingToSiteColorProperty, "LoadingToSiteColor");
            referralStatus.SetBinding(ReferralStatusView.ToSiteIconProperty, "ToSiteIcon");
            referralStatus.SetBinding(ReferralStatusView.ToSiteInSiteColorProperty, "ToSiteInSiteColor");
            referralStatus.SetBinding(ReferralStatusView.InSiteIconProperty, "InSiteIcon");
            referralStatus.SetBinding(ReferralStatusView.InSiteDownloadingColorProperty, "InSiteDownloadingColor");
            referralStatus.SetBinding(ReferralStatusView.DownloadingIconProperty, "DownloadingIcon");
            referralStatus.SetBinding(ReferralStatusView.DownloadingPlantColorProperty, "DownloadingPlantColor");
            referralStatus.SetBinding(ReferralStatusView.PlantIconProperty, "PlantIcon");
            content.Children.Add(referralStatus);

            var deliveryDateItem = new OrderInfoItemView();
            deliveryDateItem.SetValue(OrderInfoItemView.IconProperty, "Welronexe.Consult.date-blue");
            deliveryDateItem.SetValue(OrderInfoItemView.TextProperty, "Fecha de entrega");
            // Unlike the other bindings, the source is this page, so the path starts at
            // BindingContext and reads SelectedOrder; every card therefore shows the same order
            // header date, not a value from its own referral.
            deliveryDateItem.SetBinding(OrderInfoItemView.DescriptionProperty, new Binding(
                "BindingContext.SelectedOrder.Header.Date",
                converter: (IValueConverter)FindResource("DateToStringConverter"),
                source: this));
            content.Children.Add(deliveryDateItem);

            content.Children.Add(CreateSeparator());

            var scheduledTimeItem = new OrderInfoItemView();
            scheduledTimeItem.SetValue(OrderInfoItemView.IconProperty, "Welronexe.Consult.scheduled-time-blue");
            scheduledTimeItem.SetValue(OrderInfoItemView.TextProperty, "Hora programada");
            // No source is given, so this resolves against the card's context, and the converter
            // turns the value into a time string.
            scheduledTimeItem.SetBinding(OrderInfoItemView.DescriptionProperty, new Binding(
                "Detalles.ScheduledTime",
                converter: (IValueConverter)FindResource("DateToTimeStringConverter")));
            content.Children.Add(scheduledTimeItem);

            content.Children.Add(CreateSeparator());

            var quantityItem = new OrderInfoItemView();
            quantityItem.SetValue(OrderInfoItemView.IconProperty, "Welronexe.Consult.delivery-quantity-blue");
            quantityItem.SetValue(OrderInfoItemView.TextProperty, "Cantidad a despachar");
            // No converter is set, so Detalles.Despachado is shown through the binding's default
            // string conversion.
            quantityItem.SetBinding(OrderInfoItemView.DescriptionProperty, "Detalles.Despachado");
            content.Children.Add(quantityItem);

            content.Children.Add(CreateSeparator());

            // The transparent, zero-padding frame serves as the tap target around the blue panel
            // and is hidden when ShowGpsButton is false.
            var locationButton = new Frame {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                CornerRadius = 0f,
                BackgroundColor = Color.Transparent
            };
            locationButton.SetBinding(VisualElement.IsVisibleProperty, "ShowGpsButton");

            var locationTap = new TapGestureRecognizer();
            // Prism's NavigateTo markup extension is built by hand, so its value is requested
            // through a service provider that is also built by hand.
            var navigateToLocation = new NavigateToExtension();
            navigateToLocation.SetValue(NavigateToExtension.NameProperty, "InfoLocationPage");
            var serviceProvider = new XamlServiceProvider();
            // The array lists the tap recognizer first and then its containers outward to root,
            // and CommandProperty names the property that receives the command.
            serviceProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(
                new object[] { locationTap, locationButton, content, panel, root },
                TapGestureRecognizer.CommandProperty,
                null));
            // This runs before the recognizer is added to locationButton and before the tree is
            // attached, so the extension gets its parent chain only from the array above.
            locationTap.Command = ((IMarkupExtension<ICommand>)navigateToLocation).ProvideValue(serviceProvider);

            // The parameter's Value binds to the card's Detalles object, so a tap passes that
            // referral's details under the key "SelectedReferral" to InfoLocationPage.
            var selectedReferral = new NavigationParameter { Key = "SelectedReferral" };
            selectedReferral.SetBinding(Prism.Xaml.Parameter.ValueProperty, "Detalles");
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add(selectedReferral);
            locationTap.CommandParameter = navigationParameters;
            locationButton.GestureRecognizers.Add(locationTap);

            var locationPanel = new Frame {
                BackgroundColor = (Color)FindResource("BlueColor"),
                Padding = new Thickness(12, 20)
            };

            // The pin keeps its natural width in the Auto column, and the title fills the star
            // column and is centred there.
            var locationGrid = new Grid {
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, *")
            };

            var pinImage = new SvgCachedImage {
                Source = LoadImage("Shared.pin-white"),
                HeightRequest = 25
            };
            locationGrid.Children.Add(pinImage);

            var locationTitle = new Label {
                Text = "UBICACIÓN MIXER GPS",
                TextColor = (Color)FindResource("WhiteColor"),
                FontFamily = "TradeBold",
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(locationTitle, 1);
            locationGrid.Children.Add(locationTitle);

            locationPanel.Content = locationGrid;
            locationButton.Content = locationPanel;
            content.Children.Add(locationButton);

            panel.Content = content;
            root.Children.Add(panel);
            return root;
        }

        /// <summary>
        /// A new BoxView is returned on each call because a view can have only one parent; each
        /// separator is 2 units tall.
        /// </summary>
        private BoxView CreateSeparator() {
            return new BoxView {
                HeightRequest = 2,
                BackgroundColor = (Color)FindResource("GrayColor")
            };
        }

        /// <summary>
        /// Turns an embedded-resource name such as "Shared.pin-white" into an ImageSource by
        /// calling the markup extension directly, passing no service provider.
        /// </summary>
        private static ImageSource LoadImage(string source) {
            return (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = source }).ProvideValue(null);
        }

        /// <summary>
        /// A key found in both dictionaries returns the page's value; callers cast the result, so a
        /// value of the wrong type raises InvalidCastException at the call site.
        /// </summary>
        private object FindResource(string key) {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Reached when the page has no dictionary or lacks the key; the ResourceDictionary
            // indexer throws KeyNotFoundException if the application lacks it too.
            return Application.Current.Resources[key];
        }
    }
}
