/*
 * Builds in code a two-row layout for a combo item: an SVG icon spanning both rows on the left,
 * the bound name in bold on top, and "Cantidad" followed by the bound quantity below. Font sizes
 * and colors come from FindResource, which checks the page's resources first and then the
 * application's.
 */
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages
{
	public partial class CementStepTwoPage : ContentPage
	{
		private View LoadDataTemplate()
		{
			var grid = new Grid { RowSpacing = 0 };
			// The fixed 25-unit column holds the icon; the star column gives the text all
			// remaining width.
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var icon = new SvgCachedImage { VerticalOptions = LayoutOptions.Center };
			// The image source comes from calling the extension's ProvideValue directly, with a
			// null service provider, outside any XAML parsing.
			icon.Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "Cement.product-icon" }).ProvideValue(null);
			Grid.SetColumn(icon, 0);
			Grid.SetRowSpan(icon, 2);
			grid.Children.Add(icon);

			var nameLabel = new Label
			{
				FontFamily = "TradeBold",
				FontSize = (double)FindResource("SubTitle"),
				TextColor = (Color)FindResource("BlueColor")
			};
			// Resolves against the cell's BindingContext, so each item needs a Name property.
			nameLabel.SetBinding(Label.TextProperty, "Name");
			Grid.SetColumn(nameLabel, 1);
			Grid.SetRow(nameLabel, 0);
			grid.Children.Add(nameLabel);

			var quantityLabel = new Label
			{
				FontFamily = "Trade",
				FontSize = (double)FindResource("Small"),
				TextColor = (Color)FindResource("GrayColor")
			};
			var formattedText = new FormattedString();
			formattedText.Spans.Add(new Span { Text = "Cantidad" });
			// A separate space span keeps the label apart from the bound value, giving for example
			// "Cantidad 3".
			formattedText.Spans.Add(new Span { Text = " " });
			var quantitySpan = new Span();
			quantitySpan.SetBinding(Span.TextProperty, "Quantity");
			formattedText.Spans.Add(quantitySpan);
			quantityLabel.FormattedText = formattedText;
			Grid.SetColumn(quantityLabel, 1);
			Grid.SetRow(quantityLabel, 1);
			grid.Children.Add(quantityLabel);

			return grid;
		}

		private object FindResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			// The Application indexer throws KeyNotFoundException when neither dictionary holds
			// the key.
			return Application.Current.Resources[key];
		}
	}
}
