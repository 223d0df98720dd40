/*
 * Builds the step-four order page in code: a padded column holding a scrolling area (title, four
 * step icons with step text, and a product list bound to ProductsList through a template loader),
 * then a disclaimer and a button bound to NextStepButtonCommand.
 */
using FFImageLoading.Svg.Forms;
using LibraryOrder.Cement.Views.Pages;
using LibraryShared.Cement.Classes.Converters;
using LibraryShared.Classes.Extensions;
using LibraryShared.Views.Partials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
    public partial class CementStepFourPage : ContentPage
    {
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "GreenCementTypeConverter", new GreenCementTypeConverter() }
            };

            BackgroundColor = Device.RuntimePlatform == Device.iOS ? Color.Transparent : Color.Default;
            NavigationPage.SetTitleView(this, new NavTitleShared());

            var pancakeView = new PancakeView();

            var mainLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(6),
                Spacing = 10
            };

            var scrollView = new ScrollView
            {
                Padding = new Thickness(0)
            };

            var contentLayout = new StackLayout
            {
                Padding = new Thickness(0),
                Spacing = 20
            };

            var titleView = new TitleView();
            titleView.SetValue(TitleView.ImageProperty, "Cement.product-icon");
            titleView.SetValue(TitleView.TextProperty, "HAZ TU PEDIDO");
            contentLayout.Children.Add(titleView);

            var stepsGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                ColumnSpacing = 10
            };

            stepsGrid.Children.Add(CreateStepImage(0, "Cement.select-project-done"));
            stepsGrid.Children.Add(CreateStepImage(1, "Cement.select-product-done"));
            stepsGrid.Children.Add(CreateStepImage(2, "Cement.delivery-options-done"));
            stepsGrid.Children.Add(CreateStepImage(3, "Cement.delivery-date-active"));

            var stepTextLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(stepTextLayout, 4);

            var stepNumberLabel = new Label
            {
                FontFamily = "Trade",
                FontSize = GetAppResource<double>("Small"),
                TextColor = GetAppResource<Color>("GrayColor"),
                Text = "Paso No. 4"
            };
            stepTextLayout.Children.Add(stepNumberLabel);

            var stepNameLabel = new Label
            {
                FontFamily = "TradeBold",
                FontSize = GetAppResource<double>("Description"),
                TextColor = GetAppResource<Color>("BlueColor"),
                Text = "FECHA ENTREGA"
            };
            stepTextLayout.Children.Add(stepNameLabel);

            stepsGrid.Children.Add(stepTextLayout);
            contentLayout.Children.Add(stepsGrid);

            var datesTitleLabel = new Label
            {
                FontFamily = "TradeBold",
                FontSize = GetAppResource<double>("Description"),
                TextColor = GetAppResource<Color>("BlueColor"),
                Text = "FECHAS ESTIMADAS DE ENTREGA POR PRODUCTO"
            };
            contentLayout.Children.Add(datesTitleLabel);

            var productsLayout = new StackLayout
            {
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(productsLayout, 1);
            productsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ProductsList");

            var productTemplateLoader = new ProductTemplateLoader();
            var productTemplate = new DataTemplate(productTemplateLoader.LoadDataTemplate);
            productTemplateLoader.parentValues = new object[]
            {
                productTemplate,
                productsLayout,
                contentLayout,
                scrollView,
                mainLayout,
                pancakeView,
                this
            };
            productTemplateLoader.root = this;
            BindableLayout.SetItemTemplate(productsLayout, productTemplate);
            contentLayout.Children.Add(productsLayout);

            scrollView.Content = contentLayout;
            mainLayout.Children.Add(scrollView);

            var disclaimerLabel = new Label
            {
                Margin = new Thickness(0, 8),
                FontFamily = "Trade",
                FontSize = GetAppResource<double>("Small"),
                TextColor = GetAppResource<Color>("GrayColor"),
                Text = "*Estas fechas pueden estar sujetas a modificaciones"
            };
            mainLayout.Children.Add(disclaimerLabel);

            var nextStepButton = new Button
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = GetAppResource<Color>("BlueColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "CONTINUAR"
            };
            nextStepButton.SetBinding(Button.CommandProperty, "NextStepButtonCommand");
            mainLayout.Children.Add(nextStepButton);

            pancakeView.Content = mainLayout;
            Content = pancakeView;
        }

        private static SvgCachedImage CreateStepImage(int column, string resource)
        {
            var image = new SvgCachedImage
            {
                HeightRequest = 50
            };
            Grid.SetColumn(image, column);
            // The value from the markup extension is cast to ImageSource, so any other type
            // throws.
            image.Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = resource }).ProvideValue(null);
            return image;
        }

        private static T GetAppResource<T>(string key)
        {
            // The key must exist in the application resources, and its value must match T, or the
            // cast fails.
            return (T)Application.Current.Resources[key];
        }
    }
}
