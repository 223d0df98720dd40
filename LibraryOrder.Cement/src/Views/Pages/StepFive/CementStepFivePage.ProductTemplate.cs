/*
 * Builds in code the row template for a product list: a two-column grid with an icon spanning both
 * rows, a bold single-line name, and a "Cantidad" line followed by the bound quantity. Font sizes
 * and colors come from FindResource, which checks the page's resources before the application's. A
 * separate template selector chooses between two externally assigned templates depending on
 * whether the product has a novelty alert message.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.StepFive
{
    public partial class CementStepFivePage : ContentPage
    {
        private DataTemplate CreateProductTemplate()
        {
            // The factory runs once per templated item, so each row gets its own controls and
            // repeats the resource lookups.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 25 },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 0
                };

                var icon = new SvgCachedImage
                {
                    VerticalOptions = LayoutOptions.Center,
                    Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "Cement.product-icon" }).ProvideValue(null)
                };
                Grid.SetColumn(icon, 0);
                // Spanning both rows keeps the icon centered beside the name and quantity lines.
                Grid.SetRowSpan(icon, 2);
                grid.Children.Add(icon);

                var nameLabel = new Label
                {
                    FontFamily = "TradeBold",
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    MaxLines = 1,
                    FontSize = (double)FindResource("SubTitle"),
                    TextColor = (Color)FindResource("BlueColor")
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                Grid.SetColumn(nameLabel, 1);
                Grid.SetRow(nameLabel, 0);
                grid.Children.Add(nameLabel);

                var quantitySpan = new Span();
                // Only this span is bound; the fixed label and the space before it keep their
                // text, so a quantity of 3 shows as "Cantidad 3".
                quantitySpan.SetBinding(Span.TextProperty, "Quantity");

                var quantityLabel = new Label
                {
                    FontFamily = "Trade",
                    FontSize = (double)FindResource("Small"),
                    TextColor = (Color)FindResource("GrayColor"),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "Cantidad" },
                            new Span { Text = " " },
                            quantitySpan
                        }
                    }
                };
                Grid.SetColumn(quantityLabel, 1);
                Grid.SetRow(quantityLabel, 1);
                grid.Children.Add(quantityLabel);

                return grid;
            });
        }

        private object FindResource(string key)
        {
            // Page resources take precedence; null is returned when neither dictionary has the
            // key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }

    public class ProductDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ProductWithAlertTemplate { get; set; }
        public DataTemplate ProductWithOutAlertTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Items must be ProductViewModel instances, because the result of the cast is
            // dereferenced without a check.
            var product = item as LibraryShared.Cement.ViewModels.Domain.ProductViewModel;
            // Any non-null message selects the alert template.
            return product.NoveltyAlertMessage != null ? ProductWithAlertTemplate : ProductWithOutAlertTemplate;
        }
    }
}
