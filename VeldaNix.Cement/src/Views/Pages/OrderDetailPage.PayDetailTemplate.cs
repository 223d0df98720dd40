/*
 * Builds in code the grid for an order's payment details, with fixed captions right-aligned in
 * column 0 and bound amounts left-aligned in column 1. LoadDataTemplate creates the grid, attaches
 * a trigger that can collapse the freight row, then fills rows 0 to 3 with caption and value
 * pairs. Styles and colors are dynamic resources, so they follow changes to the resource
 * dictionaries.
 */
using Xamarin.Forms;

namespace VeldaNix.Cement.Views.Pages {
	public partial class OrderDetailPage : ContentPage {

		private sealed partial class PayDetailTemplate {

			internal object LoadDataTemplate() {
				var grid = new Grid {
					RowDefinitions = {
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = GridLength.Auto }
					},
					ColumnSpacing = 5,
					RowSpacing = 3
				};

				// While VisibleFreight matches "False", this trigger replaces the grid's row
				// definitions; when the condition stops holding, the previous rows are restored.
				var freightHiddenTrigger = new DataTrigger(typeof(Grid)) {
					Binding = new Binding("VisibleFreight"),
					Value = "False"
				};
				// Row index 2, the freight row, gets height zero, which hides its caption and
				// value.
				freightHiddenTrigger.Setters.Add(new Setter {
					Property = Grid.RowDefinitionsProperty,
					Value = new RowDefinitionCollection {
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = GridLength.Auto },
						new RowDefinition { Height = new GridLength(0) },
						new RowDefinition { Height = GridLength.Auto }
					}
				});
				grid.Triggers.Add(freightHiddenTrigger);

				// These row indices must match the trigger's rows, or a different row would
				// collapse.
				AddCaption(grid, 0, "Subtotal");
				AddValue(grid, 0, "OrderSubTotal");
				AddCaption(grid, 1, "Descargue");
				AddValue(grid, 1, "OrderDownload");
				AddCaption(grid, 2, "Flete");
				AddValue(grid, 2, "OrderFreight");
				AddCaption(grid, 3, "IVA");
				AddValue(grid, 3, "OrderIVA");

				return grid;
			}

			private static void AddCaption(Grid grid, int row, string text) {
				var label = new Label {
					HorizontalOptions = LayoutOptions.End,
					VerticalOptions = LayoutOptions.Center
				};
				// TextColor is set locally, so it takes precedence over any text color the style
				// sets.
				label.SetDynamicResource(VisualElement.StyleProperty, "SubTitleRegularStyle");
				label.SetDynamicResource(Label.TextColorProperty, "BlueColor");
				label.Text = text;
				Grid.SetRow(label, row);
				Grid.SetColumn(label, 0);
				grid.Children.Add(label);
			}

			private static void AddValue(Grid grid, int row, string path) {
				var label = new Label {
					HorizontalOptions = LayoutOptions.Start,
					VerticalOptions = LayoutOptions.Center
				};
				label.SetDynamicResource(VisualElement.StyleProperty, "SubTitleStyle");
				label.SetDynamicResource(Label.TextColorProperty, "BlueColor");
				// The path is resolved against the grid's binding context, which the templated
				// data item supplies.
				label.SetBinding(Label.TextProperty, new Binding(path));
				Grid.SetRow(label, row);
				Grid.SetColumn(label, 1);
				grid.Children.Add(label);
			}
		}
	}
}
