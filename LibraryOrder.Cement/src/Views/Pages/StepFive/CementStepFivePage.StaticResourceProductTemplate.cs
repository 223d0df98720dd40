/*
 * Builds in code the list item template for products on this page: a two-column grid with an SVG
 * icon spanning both rows beside a bound name line and a "Cantidad" line showing the bound
 * quantity. Fonts and colours come from page resources, falling back to application resources.
 */
using FFImageLoading.Svg.Forms;

using LibraryShared.Classes.Extensions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.StepFive {
	public partial class CementStepFivePage {
		private DataTemplate CreateProductTemplate() {
			// The factory runs once for each item the template inflates, so every row gets its own
			// views.
			return new DataTemplate(() => {
				var productIcon = new SvgCachedImage {
					VerticalOptions = LayoutOptions.Center,
					Source = (ImageSource) ((IMarkupExtension) new ImageResourceExtension { Source = "Cement.product-icon" }).ProvideValue(null)
				};
				Grid.SetColumn(productIcon, 0);
				// Spanning both rows keeps the icon in the 25-unit column, centred beside both
				// text lines.
				Grid.SetRowSpan(productIcon, 2);

				var nameLabel = new Label {
					FontFamily = "TradeBold",
					HorizontalOptions = LayoutOptions.FillAndExpand,
					MaxLines = 1,
					FontSize = (double) GetStaticResource("SubTitle"),
					TextColor = (Color) GetStaticResource("BlueColor")
				};
				Grid.SetColumn(nameLabel, 1);
				Grid.SetRow(nameLabel, 0);
				nameLabel.SetBinding(Label.TextProperty, "Name");

				// Only this span is bound, so the label text and the separating space stay fixed.
				var quantitySpan = new Span();
				quantitySpan.SetBinding(Span.TextProperty, "Quantity");

				var quantityLabel = new Label {
					FontFamily = "Trade",
					FontSize = (double) GetStaticResource("Small"),
					TextColor = (Color) GetStaticResource("GrayColor"),
					FormattedText = new FormattedString {
						Spans = {
							new Span { Text = "Cantidad" },
							new Span { Text = " " },
							quantitySpan
						}
					}
				};
				Grid.SetColumn(quantityLabel, 1);
				Grid.SetRow(quantityLabel, 1);

				return new Grid {
					ColumnDefinitions = { new ColumnDefinition { Width = new GridLength(25) }, new ColumnDefinition { Width = GridLength.Star } },
					RowDefinitions = { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } },
					RowSpacing = 0,
					Children = {
						productIcon,
						nameLabel,
						quantityLabel
					}
				};
			});
		}

		/// <summary>
		/// Page resources win; if they are null or lack the key, the application dictionary's
		/// indexer is used, which throws when the key is missing there too.
		/// </summary>
		private object GetStaticResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
