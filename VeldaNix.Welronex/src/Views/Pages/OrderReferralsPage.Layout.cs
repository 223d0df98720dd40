/*
 * Builds the order referrals page in code. It registers the page in its name scope, turns on
 * view-model autowiring, and stacks a title bound to "Title", a four-column colour legend and a
 * collection bound to "CustomDetails" inside a rounded panel. Item views come from a loader that
 * is given the template, collection, layout, panel and page.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using LibraryShared.Views.Partials;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;

namespace VeldaNix.Welronex.Views.Pages
{
    public partial class OrderReferralsPage : ContentPage
    {
        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("orderReferralsPage", this);
            if (StyleId == null)
                StyleId = "orderReferralsPage";
            orderReferralsPage = this;

            SetValue(ViewModelLocator.AutowireViewModelProperty, (bool?)true);

            if (Device.RuntimePlatform == Device.iOS)
                BackgroundColor = Color.Transparent;

            NavigationPage.SetTitleView(this, new NavTitleShared());

            var titleView = new TitleView();
            titleView.SetValue(TitleView.ImageProperty, "Welronexe.Consult.remission");
            titleView.SetBinding(TitleView.TextProperty, "Title");

            var legendGrid = new Grid
            {
                ColumnSpacing = 0d,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) }
                }
            };

            var deliveryPanel = new PancakeView
            {
                BackgroundColor = GetColorResource("BlueColor"),
                CornerRadius = new CornerRadius(10, 0, 10, 0),
                Padding = new Thickness(2d, 0d),
                Content = new SvgCachedImage
                {
                    Source = GetImageResource("Welronexe.Consult.delivery-white"),
                    HeightRequest = 40d
                }
            };
            legendGrid.Children.Add(deliveryPanel);

            var lateOverHourFrame = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = GetColorResource("GrayTabbed"),
                CornerRadius = 0f,
                Content = CreateLegendItem("Welronexe.Consult.status-red", "Tarde más de 60 min", false)
            };
            Grid.SetColumn(lateOverHourFrame, 1);
            legendGrid.Children.Add(lateOverHourFrame);

            var lateHalfHourFrame = new Frame
            {
                BackgroundColor = GetColorResource("GrayTabbed"),
                CornerRadius = 0f,
                Content = CreateLegendItem("Welronexe.Consult.status-yellow", "Tarde 30 - 60 min", true)
            };
            Grid.SetColumn(lateHalfHourFrame, 2);
            legendGrid.Children.Add(lateHalfHourFrame);

            var onTimePanel = new PancakeView
            {
                BackgroundColor = GetColorResource("GrayTabbed"),
                CornerRadius = new CornerRadius(0, 10, 0, 10),
                Padding = new Thickness(2d, 0d),
                Content = CreateLegendItem("Welronexe.Consult.status-green", "A tiempo", true)
            };
            Grid.SetColumn(onTimePanel, 3);
            legendGrid.Children.Add(onTimePanel);

            var detailsView = new CollectionView();
            detailsView.SetBinding(ItemsView.ItemsSourceProperty, "CustomDetails");

            var contentLayout = new StackLayout();
            var contentPanel = new PancakeView();

            var itemTemplate = new DataTemplate();
            var itemTemplateLoader = new ItemTemplateLoader
            {
                parentValues = new object[] { itemTemplate, detailsView, contentLayout, contentPanel, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
            detailsView.ItemTemplate = itemTemplate;

            contentLayout.Children.Add(titleView);
            contentLayout.Children.Add(legendGrid);
            contentLayout.Children.Add(detailsView);

            contentPanel.Content = contentLayout;
            Content = contentPanel;
        }

        /// <summary>
        /// Makes one legend cell: a 20-unit SVG icon beside a micro-size label. Expand is true for
        /// the cells placed in star-sized columns.
        /// </summary>
        private static StackLayout CreateLegendItem(string image, string text, bool expand)
        {
            var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
            if (expand)
                layout.HorizontalOptions = LayoutOptions.FillAndExpand;

            layout.Children.Add(new SvgCachedImage
            {
                Source = GetImageResource(image),
                HeightRequest = 20d
            });
            layout.Children.Add(new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
                Text = text
            });
            return layout;
        }

        private static Color GetColorResource(string key)
        {
            // The dictionary indexer throws if the key is missing, and the cast fails if the value
            // is not a Color.
            return (Color)Application.Current.Resources[key];
        }

        private static ImageSource GetImageResource(string source)
        {
            // Resolves the image by calling the markup extension directly, with no service
            // provider.
            return (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = source }).ProvideValue(null);
        }
    }
}
