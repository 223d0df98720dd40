/*
 * Builds a product card in code as a Frame whose labels, images, visibility flags and tap commands
 * all bind by path to whatever item becomes its BindingContext. No binding sets a Source, so every
 * path resolves against the item the card is shown for. Styling comes from named resources through
 * FindResource, which checks the page first and then the application. Top to bottom, the card
 * shows a header with the type icon, number and name, then presentation and quantity rows, an
 * optional indented list of combo entries, and a green delivery-date strip with a postpone button.
 * The method returns object, which matches the factory shape DataTemplate takes, as
 * LoadComboItemTemplate is used below.
 */
using Constants;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Contracts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;

namespace LibraryOrder.Cement.Views.Pages
{
    public partial class CementStepFourPage : ContentPage
    {
        /// <summary>
        /// Page resources win over application resources because of the short-circuit OR, so a page
        /// can override an app-wide key. A missing key returns default(T), such as 0.0 for a font
        /// size or null for a converter, rather than throwing. A key whose stored value is not
        /// exactly T makes the cast throw; a boxed int under a double key, for example, cannot be
        /// unboxed as double.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
                return (T)value;
            return default(T);
        }

        private object LoadProductItemTemplate()
        {
            // The outer frame is the returned root. Everything else ends up inside it through
            // cardLayout and contentLayout, which are attached only at the end of the method.
            var cardFrame = new Frame { Margin = new Thickness(5) };

            var cardLayout = new StackLayout();
            // Because the tap sits on cardLayout, which wraps the whole content, a tap anywhere on
            // the card runs the item's SelectProjectCommand, unless an inner recognizer handles it
            // first.
            var selectProjectTap = new TapGestureRecognizer();
            selectProjectTap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectProjectCommand");
            cardLayout.GestureRecognizers.Add(selectProjectTap);

            var contentLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Spacing = 8,
                Padding = new Thickness(4)
            };

            // The icon column is fixed at 50, matching the image's 50 height request. The star
            // column takes the remaining width for the number and name text.
            var headerGrid = new Grid
            {
                Margin = new Thickness(0),
                ColumnSpacing = 10,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 30 },
                    new ColumnDefinition { Width = 30 }
                }
            };

            var typeImage = new SvgCachedImage { HeightRequest = 50 };
            Grid.SetColumn(typeImage, 0);
            // The item's ProductType value goes through the GreenCementTypeConverter resource to
            // pick the icon. If that resource is missing, FindResource returns null and the raw
            // ProductType is bound unconverted.
            typeImage.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty,
                new Binding("ProductType", converter: FindResource<IValueConverter>("GreenCementTypeConverter")));
            headerGrid.Children.Add(typeImage);

            var productLayout = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(productLayout, 1);

            var productNumberLabel = new Label
            {
                FontFamily = "TradeBold",
                FontSize = FindResource<double>("Description"),
                TextColor = FindResource<Color>("BlueColor")
            };
            // Binds the number label to the path "PorductNumber", which must match the item's
            // property name exactly for any text to appear.
            productNumberLabel.SetBinding(Label.TextProperty, "PorductNumber");
            productLayout.Children.Add(productNumberLabel);

            var productNameLabel = new Label
            {
                FontFamily = "TradeBold",
                FontSize = FindResource<double>("Title"),
                TextColor = FindResource<Color>("BlueColor")
            };
            productNameLabel.SetBinding(Label.TextProperty, "ProductName");
            productLayout.Children.Add(productNameLabel);

            headerGrid.Children.Add(productLayout);
            contentLayout.Children.Add(headerGrid);

            var presentationSeparator = new BoxView();
            // The separator and the presentation row bind to the same ShowPresentation flag, so
            // the line disappears with the row instead of leaving an empty divider.
            presentationSeparator.SetBinding(VisualElement.IsVisibleProperty, "ShowPresentation");
            contentLayout.Children.Add(presentationSeparator);

            var presentationLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Orientation = StackOrientation.Horizontal
            };
            presentationLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowPresentation");

            presentationLayout.Children.Add(new Label
            {
                FontFamily = "Trade",
                FontSize = FindResource<double>("SubTitle"),
                TextColor = FindResource<Color>("GrayColor"),
                Text = "Presentación"
            });

            // EndAndExpand pushes the value to the right edge of the horizontal row while the
            // caption stays on the left. The quantity row below uses the same layout.
            var presentationLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = "Trade",
                FontSize = FindResource<double>("SubTitle"),
                TextColor = FindResource<Color>("GrayColor")
            };
            presentationLabel.SetBinding(Label.TextProperty, "Presentation");
            presentationLayout.Children.Add(presentationLabel);

            contentLayout.Children.Add(presentationLayout);
            // This unbound separator always shows, splitting the presentation block from the
            // quantity row whether or not presentation is visible.
            contentLayout.Children.Add(new BoxView());

            var quantityLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

            quantityLayout.Children.Add(new Label
            {
                FontFamily = "Trade",
                FontSize = FindResource<double>("SubTitle"),
                TextColor = FindResource<Color>("GrayColor"),
                Text = "Cantidad"
            });

            var quantityLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                FontFamily = "Trade",
                FontSize = FindResource<double>("SubTitle"),
                TextColor = FindResource<Color>("GrayColor")
            };
            quantityLabel.SetBinding(Label.TextProperty, "Quantity");
            quantityLayout.Children.Add(quantityLabel);

            contentLayout.Children.Add(quantityLayout);

            // The left margin of 20 indents combo contents under the product. The frame is shown
            // only when the item's IsCombo is true.
            var comboFrame = new Frame
            {
                BackgroundColor = FindResource<Color>("ContainerColor"),
                Margin = new Thickness(20, 0, 0, 0)
            };
            comboFrame.SetBinding(VisualElement.IsVisibleProperty, "IsCombo");

            var comboLayout = new StackLayout { Orientation = StackOrientation.Vertical };
            // Each element of the item's Combo collection gets its own view from
            // LoadComboItemTemplate, stacked vertically inside the combo frame.
            comboLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Combo");
            BindableLayout.SetItemTemplate(comboLayout, new DataTemplate(LoadComboItemTemplate));
            comboFrame.Content = comboLayout;

            contentLayout.Children.Add(comboFrame);

            // The height request of 60 is split by the two star rows of deliveryGrid, less its 5
            // padding on each side, giving about 25 per row. IsClippedToBounds false lets the
            // postpone button overhang the right edge.
            var deliveryFrame = new Frame
            {
                BackgroundColor = FindResource<Color>("GreenColor"),
                IsClippedToBounds = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 7, 20, 0),
                Padding = new Thickness(0),
                HeightRequest = 60,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The tap on the whole delivery strip runs the item's Change command. The postpone
            // button inside it has its own recognizer.
            var changeTap = new TapGestureRecognizer();
            changeTap.SetBinding(TapGestureRecognizer.CommandProperty, "Change");
            deliveryFrame.GestureRecognizers.Add(changeTap);

            var deliveryGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(5),
                RowSpacing = 0,
                ColumnSpacing = 10,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Star }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 40 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = 80 }
                }
            };

            // The extension is called directly with a null service provider rather than from XAML,
            // and its result is cast to ImageSource. Spanning both rows centres the icon on the
            // full strip height.
            var calendarImage = new SvgCachedImage
            {
                HeightRequest = 45,
                Source = (ImageSource)new ImageResourceExtension { Source = "Shared.calendar-circle-blue" }.ProvideValue(null)
            };
            Grid.SetColumn(calendarImage, 0);
            Grid.SetRow(calendarImage, 0);
            Grid.SetRowSpan(calendarImage, 2);
            deliveryGrid.Children.Add(calendarImage);

            // The date is aligned to the bottom of row 0 and the caption to the top of row 1, so
            // the two lines meet at the middle of the strip. The date's row is left at the default
            // of 0.
            var deliveryDateLabel = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                FontSize = FindResource<double>("Title"),
                FontFamily = "TradeBold",
                TextColor = FindResource<Color>("BlueColor")
            };
            Grid.SetColumn(deliveryDateLabel, 1);
            deliveryDateLabel.SetBinding(Label.TextProperty, "DateToShow");
            deliveryGrid.Children.Add(deliveryDateLabel);

            var deliveryCaptionLabel = new Label
            {
                VerticalOptions = LayoutOptions.Start,
                FontSize = FindResource<double>("Description"),
                FontFamily = "Trade",
                Text = "Fecha de entrega",
                TextColor = FindResource<Color>("BlueColor")
            };
            Grid.SetColumn(deliveryCaptionLabel, 1);
            Grid.SetRow(deliveryCaptionLabel, 1);
            deliveryGrid.Children.Add(deliveryCaptionLabel);

            // The right margin of -30 pushes the button 30 units past its 80-wide column. The
            // strip keeps 20 units of right margin from the card and does not clip, so the button
            // visibly sticks out beyond the strip.
            var postponeFrame = new Frame
            {
                Padding = new Thickness(7),
                Margin = new Thickness(0, 0, -30, 0),
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = FindResource<Color>("BlueColor")
            };
            Grid.SetColumn(postponeFrame, 2);
            Grid.SetRow(postponeFrame, 0);
            Grid.SetRowSpan(postponeFrame, 2);
            var postponeTap = new TapGestureRecognizer();
            // Tapping the button runs the item's ChangeDeliveryDateProductCommand. It sits on its
            // own frame, separate from the strip-wide Change command.
            postponeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ChangeDeliveryDateProductCommand");
            postponeFrame.GestureRecognizers.Add(postponeTap);

            var postponeLayout = new StackLayout
            {
                Padding = new Thickness(0),
                Orientation = StackOrientation.Horizontal
            };

            postponeLayout.Children.Add(new Label
            {
                FontSize = FindResource<double>("Micro"),
                FontFamily = "TradeBold",
                Text = "Posponer",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.White
            });

            // The small white arrow is pinned to the right of the "Posponer" text. The label
            // expands to fill the rest of the button width.
            postponeLayout.Children.Add(new SvgCachedImage
            {
                HeightRequest = 13,
                HorizontalOptions = LayoutOptions.End,
                Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-white" }.ProvideValue(null)
            });

            postponeFrame.Content = postponeLayout;
            deliveryGrid.Children.Add(postponeFrame);
            deliveryFrame.Content = deliveryGrid;

            // Adding the delivery frame last makes it the bottom of the card.
            contentLayout.Children.Add(deliveryFrame);
            // Nesting finishes inside-out, with content into cardLayout and cardLayout into the
            // frame. This attaches the whole tree to the root that is returned.
            cardLayout.Children.Add(contentLayout);
            cardFrame.Content = cardLayout;
            return cardFrame;
        }
    }
}
