/*
 * Builds the dispatch status page's view tree in code: a title, a subtitle that reads "ESTADO DE
 * AGENDAS" when IsDeliveryType is false, a summary card with a truck badge and three status
 * columns, and a scrolling bindable list of tracking items with an empty-view template.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using LibraryShared.Views.Partials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    public partial class DispatchStatusPage : ContentPage
    {
        private void InitializeComponent()
        {
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("DispatchStatus", this);
            if (StyleId == null)
                StyleId = "DispatchStatus";
            DispatchStatus = this;

            if (Device.RuntimePlatform == Device.iOS)
                BackgroundColor = Color.Transparent;
            NavigationPage.SetTitleView(this, new NavTitleShared());

            var container = new PancakeView
            {
                BackgroundColor = (Color)Application.Current.Resources["WhiteColor"]
            };

            var contentStack = new StackLayout
            {
                Padding = new Thickness(5),
                Spacing = 20
            };
            CompressedLayout.SetIsHeadless(contentStack, true);

            var titleView = new TitleView();
            titleView.SetValue(TitleView.ImageProperty, "Shared.order-number");
            titleView.SetBinding(TitleView.TextProperty, "Title");
            contentStack.Children.Add(titleView);

            var subTitle = new Label
            {
                Text = "ESTADO DE DESPACHOS",
                Style = (Style)Application.Current.Resources["SubTitleStyle"]
            };
            var deliveryTypeTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsDeliveryType"),
                Value = "False"
            };
            deliveryTypeTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "ESTADO DE AGENDAS" });
            subTitle.Triggers.Add(deliveryTypeTrigger);
            contentStack.Children.Add(subTitle);

            var summaryCard = new PancakeView
            {
                CornerRadius = new CornerRadius(10),
                Padding = new Thickness(0),
                BackgroundColor = (Color)Application.Current.Resources["GrayTabbed"]
            };

            var summaryGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) }
                },
                ColumnSpacing = 5,
                Padding = new Thickness(0),
                MinimumHeightRequest = 40
            };
            CompressedLayout.SetIsHeadless(summaryGrid, true);

            var truckBadge = new PancakeView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = new CornerRadius(0),
                BackgroundColor = (Color)Application.Current.Resources["BlueColor"],
                Style = (Style)Application.Current.Resources["InfoBadgeStyle"],
                Padding = new Thickness(0)
            };
            truckBadge.Content = new SvgCachedImage
            {
                Margin = new Thickness(10, 5),
                Source = ImageResource("Cement.Consult.truck-white")
            };
            summaryGrid.Children.Add(truckBadge);

            summaryGrid.Children.Add(CreateStatusColumn(1, "Cement.Consult.circle-pending", "PendingLabel", false));
            summaryGrid.Children.Add(CreateStatusColumn(2, "Cement.Consult.circle-route", "RouteLabel", true));
            summaryGrid.Children.Add(CreateStatusColumn(3, "Cement.Consult.circle-delivered", "DeliveredLabel", true));

            summaryCard.Content = summaryGrid;
            contentStack.Children.Add(summaryCard);

            var scrollView = new ScrollView
            {
                Padding = new Thickness(0)
            };

            var trackingList = new StackLayout();
            trackingList.SetBinding(BindableLayout.ItemsSourceProperty, "ListTrackingByProduct");

            var emptyViewLoader = new EmptyViewTemplateLoader { root = this };
            var emptyViewTemplate = new DataTemplate(emptyViewLoader.LoadDataTemplate);
            emptyViewLoader.parentValues = new object[] { emptyViewTemplate, trackingList, scrollView, contentStack, container, this };
            BindableLayout.SetEmptyViewTemplate(trackingList, emptyViewTemplate);

            var itemLoader = new ItemTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemLoader.LoadDataTemplate);
            itemLoader.parentValues = new object[] { itemTemplate, trackingList, scrollView, contentStack, container, this };
            BindableLayout.SetItemTemplate(trackingList, itemTemplate);

            scrollView.Content = trackingList;
            contentStack.Children.Add(scrollView);

            container.Content = contentStack;
            Content = container;
        }

        private static StackLayout CreateStatusColumn(int column, string icon, string labelPath, bool expand)
        {
            var statusStack = new StackLayout
            {
                Margin = new Thickness(0, 4),
                Orientation = StackOrientation.Horizontal
            };
            // Columns 1 to 3 sit beside the truck badge, which stays in column 0.
            Grid.SetColumn(statusStack, column);
            if (expand)
                statusStack.HorizontalOptions = LayoutOptions.FillAndExpand;

            statusStack.Children.Add(new SvgCachedImage
            {
                Source = ImageResource(icon),
                HeightRequest = 20
            });

            var statusLabel = new Label
            {
                FontFamily = "Trade",
                FontSize = (double)Application.Current.Resources["Micro"]
            };
            // The path binds against the page's binding context, for example "PendingLabel".
            statusLabel.SetBinding(Label.TextProperty, labelPath);
            statusStack.Children.Add(statusLabel);

            return statusStack;
        }

        private static ImageSource ImageResource(string source)
        {
            // Calls the markup extension directly, passing no service provider.
            return (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = source }).ProvideValue(null);
        }
    }
}
