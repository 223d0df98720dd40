/*
 * Builds, in code, the visual tree that a DataTemplate shows for one order item. The tree is a
 * single-cell grid that stacks a translucent rounded backdrop under a padded column, and that
 * column holds a warning alert and a bordered card. The card's 4×4 grid holds a product image, a
 * title with quantity and unit, edit and delete icons, a delivery-date row, a bindable list of
 * nested items and a tappable dispatch bar. Resources come from root's resource dictionary first
 * and the application's second. The delivery fields and the dispatch label bind to an element that
 * root finds by name, so root must be assigned before LoadDataTemplate runs.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using LibraryShared.Cement.Views.Partials.Messages;
using LibraryShared.Classes.Extensions;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
	public partial class OrderDetailPage : ContentPage
	{
		private sealed partial class OrderTemplate
		{
			/// <summary>
			/// Each call builds a new tree, because the DataTemplate calls this factory once per
			/// item; items share only root and the resources. The return type is object so the
			/// method fits DataTemplate's Func&lt;object&gt; constructor.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// With no row or column definitions, the highlight and the content share one cell
				// and overlap. The highlight is added first, so it draws behind the content.
				var container = new Grid
				{
					MinimumHeightRequest = 500d,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				var highlight = new ContentView
				{
					BackgroundColor = (Color)GetResource("OrangeColor"),
					HorizontalOptions = LayoutOptions.Fill,
					Opacity = 0.3,
					VerticalOptions = LayoutOptions.Fill
				};
				// ContentView has no CornerRadius of its own, so the Community Toolkit effect
				// rounds it. The radius of 10 matches the card's radius.
				highlight.SetValue(CornerRadiusEffect.CornerRadiusProperty, new CornerRadius(10));
				container.Children.Add(highlight);

				var content = new StackLayout
				{
					Padding = new Thickness(10d),
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				var noveltyAlert = new AlertMessageView { VerticalOptions = LayoutOptions.Fill };
				// The converter hides the alert whenever NoveltyAlertMessage is null or empty, and
				// the message text is read from a property inside that same object.
				noveltyAlert.SetBinding(VisualElement.IsVisibleProperty, "Order.NoveltyAlertMessage",
					converter: (IValueConverter)GetResource("IsNotNullOrEmptyConverter"));
				noveltyAlert.SetBinding(AlertMessageView.MessageProperty, "Order.NoveltyAlertMessage.Message");
				noveltyAlert.SetValue(AlertMessageView.MessageTypeProperty, AlertMessageView.MessageTypeEnum.Warning);
				content.Children.Add(noveltyAlert);

				var card = new PancakeView
				{
					Padding = new Thickness(10d),
					BackgroundColor = (Color)GetResource("ContainerColor"),
					CornerRadius = new CornerRadius(10),
					HorizontalOptions = LayoutOptions.Fill,
					VerticalOptions = LayoutOptions.FillAndExpand,
					Border = new Border
					{
						Thickness = 3,
						Color = (Color)GetResource("OrangeColor")
					}
				};

				// The columns are image (Auto), title (star), edit (Auto) and delete (Auto). The
				// rows are title, delivery date, nested list and dispatch bar.
				var layout = new Grid
				{
					Margin = new Thickness(2d),
					ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, *, Auto, Auto"),
					ColumnSpacing = 10d,
					RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, Auto, Auto, Auto"),
					RowSpacing = 0d,
					VerticalOptions = LayoutOptions.FillAndExpand
				};

				var productImage = new SvgCachedImage
				{
					Aspect = Aspect.AspectFit,
					HeightRequest = 60d,
					HorizontalOptions = LayoutOptions.Fill,
					Source = GetImage("Cement.Shared.iconSakGreen"),
					VerticalOptions = LayoutOptions.Fill
				};
				// The width follows the image's own HeightRequest, so it stays a 60×60 square.
				productImage.SetBinding(VisualElement.WidthRequestProperty, new Binding("HeightRequest", source: RelativeBindingSource.Self));
				productImage.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsGranel"), "False",
					CachedImage.SourceProperty, GetImage("Cement.Shared.iconSakGreen")));
				layout.Children.Add(productImage);

				var modifyButton = new SvgCachedImage
				{
					Aspect = Aspect.AspectFit,
					HeightRequest = 34d,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Source = GetImage("Cement.Shared.buttonEdit"),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				// No row is set, so the edit icon sits in row 0 beside the title.
				Grid.SetColumn(modifyButton, 2);
				var modifyTap = new TapGestureRecognizer();
				modifyTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyCommand");
				modifyButton.GestureRecognizers.Add(modifyTap);
				// When CanModify is False, the trigger only dims the icon to half opacity. The tap
				// gesture stays attached either way, and when IsCanceled is True the icon is
				// hidden.
				modifyButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("CanModify"), "False",
					VisualElement.OpacityProperty, 0.5));
				modifyButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCanceled"), "True",
					VisualElement.IsVisibleProperty, false));
				layout.Children.Add(modifyButton);

				var cancelButton = new SvgCachedImage
				{
					Aspect = Aspect.AspectFit,
					HeightRequest = 34d,
					HorizontalOptions = LayoutOptions.FillAndExpand,
					Source = GetImage("Cement.Shared.buttonDelete"),
					VerticalOptions = LayoutOptions.FillAndExpand
				};
				Grid.SetColumn(cancelButton, 3);
				var cancelTap = new TapGestureRecognizer();
				cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "CancelCommand");
				cancelButton.GestureRecognizers.Add(cancelTap);
				cancelButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCancelable"), "False",
					VisualElement.OpacityProperty, 0.5));
				cancelButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCanceled"), "True",
					VisualElement.IsVisibleProperty, false));
				layout.Children.Add(cancelButton);

				var titleStack = new StackLayout
				{
					Spacing = 0d,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetRow(titleStack, 0);
				Grid.SetColumn(titleStack, 1);

				var productLabel = new Label
				{
					FontSize = (double)GetResource("Small"),
					Style = (Style)GetResource("SubTitleStyle"),
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.End
				};
				productLabel.SetBinding(Label.TextProperty, "Order.ProductDesc");
				titleStack.Children.Add(productLabel);

				var quantityStack = new StackLayout
				{
					Orientation = StackOrientation.Horizontal,
					VerticalOptions = LayoutOptions.Start
				};

				var quantityLabel = new Label
				{
					FontSize = (double)GetResource("Small"),
					Style = (Style)GetResource("SubTitleStyle")
				};
				// "N0" rounds to a whole number and adds group separators for the current culture.
				// For example, 1234.5 shows as "1,235" under an English culture.
				quantityLabel.SetBinding(Label.TextProperty, "Order.Quantity", stringFormat: "{0:N0}");
				quantityStack.Children.Add(quantityLabel);

				var unitLabel = new Label
				{
					FontSize = (double)GetResource("Small"),
					Style = (Style)GetResource("SubTitleStyle")
				};
				// The unit text comes only from these two triggers. If IsGranel matches neither
				// "False" nor "True", the label stays empty.
				unitLabel.Triggers.Add(CreateTrigger(typeof(Label), new Binding("IsGranel"), "False", Label.TextProperty, "Sacos"));
				unitLabel.Triggers.Add(CreateTrigger(typeof(Label), new Binding("IsGranel"), "True", Label.TextProperty, "Ton"));
				quantityStack.Children.Add(unitLabel);

				titleStack.Children.Add(quantityStack);
				layout.Children.Add(titleStack);

				// The named element becomes the binding source below, so those bindings read that
				// page's BindingContext instead of the item's.
				object mainPage = root.FindByName("MainOrderPag");

				var deliveryCaption = new Label
				{
					Margin = new Thickness(0d, 0d, 0d, 5d),
					FontSize = (double)GetResource("Description"),
					Style = (Style)GetResource("CardLabelStyle"),
					Text = "Fecha de entrega",
					VerticalOptions = LayoutOptions.End
				};
				// The caption covers columns 0–1 and the date covers columns 1–3. They overlap in
				// column 1, so they rely on Start and End alignment to sit at opposite edges.
				Grid.SetRow(deliveryCaption, 1);
				Grid.SetColumnSpan(deliveryCaption, 2);
				// When ShipCondCode equals "02", the trigger hides the caption. The same test
				// hides the date and changes the dispatch label's text.
				deliveryCaption.Triggers.Add(CreateTrigger(typeof(Label),
					new Binding("BindingContext.OrderDetail.Header.ShipCondCode", source: mainPage), "02",
					VisualElement.IsVisibleProperty, false));
				layout.Children.Add(deliveryCaption);

				var deliveryDateLabel = new Label
				{
					Margin = new Thickness(0d, 0d, 0d, 5d),
					FontSize = (double)GetResource("Description"),
					HorizontalOptions = LayoutOptions.End,
					Style = (Style)GetResource("CardLabelStyle"),
					VerticalOptions = LayoutOptions.End
				};
				Grid.SetRow(deliveryDateLabel, 1);
				Grid.SetColumn(deliveryDateLabel, 1);
				Grid.SetColumnSpan(deliveryDateLabel, 3);
				// The converter first turns the bound string into a date, then the format pads day
				// and month to two digits in day-first order.
				deliveryDateLabel.SetBinding(Label.TextProperty, "Order.DeliveryDate",
					converter: (IValueConverter)GetResource("stringToDateConverter"), stringFormat: "{0:dd/MM/yyyy}");
				deliveryDateLabel.Triggers.Add(CreateTrigger(typeof(Label),
					new Binding("BindingContext.OrderDetail.Header.ShipCondCode", source: mainPage), "02",
					VisualElement.IsVisibleProperty, false));
				layout.Children.Add(deliveryDateLabel);

				var combos = new StackLayout
				{
					Margin = new Thickness(0d, 10d, 0d, 10d),
					Padding = new Thickness(0d),
					VerticalOptions = LayoutOptions.Fill,
					Spacing = 10d
				};
				Grid.SetRow(combos, 2);
				Grid.SetColumnSpan(combos, 4);
				// The bindable layout creates one child for each item in OrdersWithCombos. Each
				// child comes from ComboTemplate, which is given the same root so its resource
				// lookups resolve the same way.
				combos.SetBinding(BindableLayout.ItemsSourceProperty, "OrdersWithCombos");
				var comboTemplate = new ComboTemplate { root = root };
				BindableLayout.SetItemTemplate(combos, new DataTemplate(comboTemplate.LoadDataTemplate));
				layout.Children.Add(combos);

				// A Frame with a tap gesture serves as the button. EndAndExpand pushes it to the
				// bottom of the card when the 500-unit minimum height leaves spare space.
				var dispatchButton = new Frame
				{
					Padding = new Thickness(12d),
					BackgroundColor = (Color)GetResource("BlueColor"),
					VerticalOptions = LayoutOptions.EndAndExpand
				};
				Grid.SetRow(dispatchButton, 3);
				Grid.SetColumnSpan(dispatchButton, 4);
				var dispatchTap = new TapGestureRecognizer();
				dispatchTap.SetBinding(TapGestureRecognizer.CommandProperty, "GoToDispatchCommand");
				dispatchButton.GestureRecognizers.Add(dispatchTap);

				var dispatchLayout = new Grid
				{
					ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto, *")
				};

				var truckImage = new SvgCachedImage
				{
					HeightRequest = 25d,
					Source = GetImage("Cement.Shared.truck")
				};
				dispatchLayout.Children.Add(truckImage);

				var dispatchLabel = new Label
				{
					FontSize = (double)GetResource("Description"),
					HorizontalOptions = LayoutOptions.Center,
					Style = (Style)GetResource("SearchProductStyle"),
					Text = "VER DESPACHOS",
					TextColor = (Color)GetResource("WhiteColor")
				};
				Grid.SetColumn(dispatchLabel, 1);
				// When ShipCondCode equals "02", the bar's text changes while its command stays
				// the same.
				dispatchLabel.Triggers.Add(CreateTrigger(typeof(Label),
					new Binding("BindingContext.OrderDetail.Header.ShipCondCode", source: mainPage), "02",
					Label.TextProperty, "VER AGENDAS"));
				dispatchLayout.Children.Add(dispatchLabel);

				dispatchButton.Content = dispatchLayout;
				layout.Children.Add(dispatchButton);

				card.Content = layout;
				content.Children.Add(card);
				container.Children.Add(content);
				return container;
			}

			/// <summary>
			/// A key that is in neither dictionary makes the application indexer throw. Each caller
			/// casts the result, so a resource of the wrong type throws an InvalidCastException.
			/// </summary>
			private object GetResource(string key)
			{
				if (root.Resources.TryGetValue(key, out object value))
					return value;
				return Application.Current.Resources[key];
			}

			private static ImageSource GetImage(string source)
			{
				// The markup extension is called directly with a null service provider rather than
				// through XAML.
				var extension = new ImageResourceExtension { Source = source };
				return (ImageSource)((IMarkupExtension)extension).ProvideValue(null);
			}

			/// <summary>
			/// The setter applies while the bound value equals value, and the property goes back to
			/// its previous value once they stop matching.
			/// </summary>
			private static DataTrigger CreateTrigger(Type targetType, BindingBase binding, string value, BindableProperty property, object setterValue)
			{
				var trigger = new DataTrigger(targetType)
				{
					Binding = binding,
					Value = value
				};
				trigger.Setters.Add(new Setter { Property = property, Value = setterValue });
				return trigger;
			}
		}
	}
}
