/*
 * Builds the order summary section of the step-five page in code, as a vertical stack of three
 * cards: the product with an optional combo list, a table of price details ending in a total, and
 * a delivery date card. The view sets no binding context of its own, so every binding path
 * resolves against the context it inherits from the page. Colours and font sizes are set as
 * dynamic resources, so they follow later changes to those resource entries. CreateLabel and
 * CreateDetailRow give the labels and rows a shared style, and GetResource supplies the converter
 * for the product image.
 */
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryOrder.Cement.Views.Pages.StepFive
{
    public partial class CementStepFivePage : ContentPage
    {
        /// <summary>
        /// Returns a new tree on each call, so adding it to the page twice would produce two
        /// separate copies. The order of the three Add calls sets the top-to-bottom order of the
        /// cards.
        /// </summary>
        private View CreateOrderSummaryView()
        {
            var layout = new StackLayout
            {
                Padding = new Thickness(10),
                Orientation = StackOrientation.Vertical,
                Spacing = 7
            };

            layout.Children.Add(CreateProductFrame());
            layout.Children.Add(CreateDetailsFrame());
            layout.Children.Add(CreateDateFrame());
            return layout;
        }

        private View CreateProductFrame()
        {
            // A 50-unit image column sits beside a star column that takes the rest of the width.
            // The two text rows hold the product number and the product name.
            var header = new Grid
            {
                Margin = new Thickness(0),
                RowSpacing = 3,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            // The image spans both text rows. Its source comes from ProductType passed through the
            // GreenCementTypeConverter resource. If GetResource finds no such key, the converter
            // is null and the binding receives the raw ProductType value.
            var productImage = new SvgCachedImage { HorizontalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRowSpan(productImage, 2);
            productImage.SetBinding(CachedImage.SourceProperty,
                new Binding("ProductType", converter: GetResource<IValueConverter>("GreenCementTypeConverter")));
            header.Children.Add(productImage);

            var productNumber = CreateLabel("TradeBold", "Description", "BlueColor");
            Grid.SetColumn(productNumber, 1);
            productNumber.SetBinding(Label.TextProperty, "PorductNumber");
            // The number is pushed to the bottom of row 0 and the name, below, to the top of row
            // 1, so the two lines sit close together at the row boundary.
            productNumber.VerticalOptions = LayoutOptions.EndAndExpand;
            header.Children.Add(productNumber);

            var productName = CreateLabel("TradeBold", "Title", "BlueColor");
            Grid.SetRow(productName, 1);
            Grid.SetColumn(productName, 1);
            productName.SetBinding(Label.TextProperty, "ProductName");
            productName.VerticalOptions = LayoutOptions.StartAndExpand;
            header.Children.Add(productName);

            // Each entry of the bound Combo collection is drawn with the template from
            // CreateComboItemTemplate. When Combo is null or empty, the list has no children.
            var comboList = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(comboList, 2);
            Grid.SetColumnSpan(comboList, 2);
            comboList.SetBinding(BindableLayout.ItemsSourceProperty, "Combo");
            BindableLayout.SetItemTemplate(comboList, CreateComboItemTemplate());

            // The 20-unit left margin indents the combo list under the header. The whole frame is
            // hidden unless IsCombo is true.
            var comboFrame = new Frame
            {
                Margin = new Thickness(20, 0, 0, 0),
                Content = comboList
            };
            Grid.SetRow(comboFrame, 1);
            comboFrame.SetBinding(VisualElement.IsVisibleProperty, "IsCombo");
            comboFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "ContainerColor");

            var content = new StackLayout { Padding = new Thickness(10) };
            content.Children.Add(header);
            content.Children.Add(comboFrame);

            return new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                Content = content
            };
        }

        private View CreateDetailsFrame()
        {
            var details = new StackLayout
            {
                Padding = new Thickness(14, 10),
                Spacing = 9
            };

            // The rows appear in the order they are added. Each one is a caption on the left and a
            // bound value on the right, with a separator line below it.
            details.Children.Add(CreateDetailRow("Tipo de cemento", "ProductType", LayoutOptions.Start, LayoutOptions.EndAndExpand));

            var presentationRow = CreateDetailRow("Presentación", "Presentation", LayoutOptions.Start, LayoutOptions.EndAndExpand);
            // The presentation row is the only detail row that can be hidden. Its visibility
            // follows ShowPresentation, and the other rows keep their order either way.
            presentationRow.SetBinding(VisualElement.IsVisibleProperty, "ShowPresentation");
            details.Children.Add(presentationRow);

            details.Children.Add(CreateDetailRow("Cantidad", "Quantity", LayoutOptions.Start, LayoutOptions.EndAndExpand));
            details.Children.Add(CreateDetailRow("Precio unitario", "UnitPrice", LayoutOptions.Start, LayoutOptions.EndAndExpand));
            // This row passes FillAndExpand for the caption and End for the value, where the other
            // rows pass Start and EndAndExpand.
            details.Children.Add(CreateDetailRow("Precio del descargue", "TotalDownload", LayoutOptions.FillAndExpand, LayoutOptions.End));

            // The total is built by hand instead of through CreateDetailRow, so it has no
            // separator line under it and closes the card.
            var totalRow = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetRow(totalRow, 5);

            var totalCaption = CreateLabel("Trade", "Description", "BlueColor");
            totalCaption.HorizontalOptions = LayoutOptions.Start;
            totalCaption.Text = "Valor total";
            totalRow.Children.Add(totalCaption);

            var totalValue = CreateLabel("Trade", "Description", "GrayColor");
            Grid.SetColumn(totalValue, 1);
            totalValue.HorizontalOptions = LayoutOptions.EndAndExpand;
            totalValue.SetBinding(Label.TextProperty, "TotalPrice");
            totalRow.Children.Add(totalValue);

            details.Children.Add(totalRow);

            return new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                Content = details
            };
        }

        private View CreateDateFrame()
        {
            var dateGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                ColumnSpacing = 10,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 50 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(dateGrid, 0);

            // The calendar icon is resolved once, when the view is built, through the markup
            // extension's ProvideValue with no service provider. It is not a binding, so it does
            // not change with the binding context.
            var calendarImage = new SvgCachedImage
            {
                HeightRequest = 45,
                WidthRequest = 45,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Source = (ImageSource)((IMarkupExtension)new ImageResourceExtension { Source = "Cement.calendar-backg-blue" }).ProvideValue(null)
            };
            Grid.SetColumn(calendarImage, 0);
            dateGrid.Children.Add(calendarImage);

            var dateTexts = new Grid
            {
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Center,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            Grid.SetColumn(dateTexts, 1);

            var dateLabel = CreateLabel("TradeBold", "Title", "BlueColor");
            Grid.SetRow(dateLabel, 0);
            dateLabel.SetBinding(Label.TextProperty, "DateToShow");
            dateTexts.Children.Add(dateLabel);

            // The caption under the date shows DateToShowLabel, and only while IsDeliveryType is
            // true. Otherwise only the bound DateToShow text appears beside the icon.
            var dateCaption = CreateLabel("Trade", "Small", "BlueColor");
            Grid.SetRow(dateCaption, 1);
            dateCaption.SetBinding(VisualElement.IsVisibleProperty, "IsDeliveryType");
            dateCaption.SetBinding(Label.TextProperty, "DateToShowLabel");
            dateTexts.Children.Add(dateCaption);

            dateGrid.Children.Add(dateTexts);

            var frame = new Frame
            {
                Padding = new Thickness(8),
                VerticalOptions = LayoutOptions.Center,
                Content = dateGrid
            };
            // The card's green background is a dynamic resource, unlike the fixed white of the
            // other two cards.
            frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "GreenColor");
            return frame;
        }

        /// <summary>
        /// Builds one caption/value row for the details card. The star column gives the fixed
        /// caption the remaining width, and the auto column is sized to the bound value. The second
        /// row is 1 unit high and holds only the separator line. For example, ("Cantidad",
        /// "Quantity", Start, EndAndExpand) shows the fixed text "Cantidad" beside the bound
        /// Quantity value.
        /// </summary>
        private Grid CreateDetailRow(string caption, string valuePath, LayoutOptions captionOptions, LayoutOptions valueOptions)
        {
            var row = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 1 }
                }
            };

            var captionLabel = CreateLabel("Trade", "Description", "BlueColor");
            captionLabel.HorizontalOptions = captionOptions;
            captionLabel.Text = caption;
            row.Children.Add(captionLabel);

            var valueLabel = CreateLabel("Trade", "Description", "GrayColor");
            Grid.SetColumn(valueLabel, 2);
            valueLabel.HorizontalOptions = valueOptions;
            valueLabel.SetBinding(Label.TextProperty, valuePath);
            row.Children.Add(valueLabel);

            var separator = new BoxView { HeightRequest = 1 };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 3);
            separator.SetDynamicResource(VisualElement.BackgroundColorProperty, "GrayColor");
            row.Children.Add(separator);

            return row;
        }

        /// <summary>
        /// The font family is set directly, while size and colour are looked up by resource key.
        /// For example, ("Trade", "Description", "GrayColor") takes its size from the Description
        /// entry and its colour from the GrayColor entry. If a key is missing, that property keeps
        /// its default.
        /// </summary>
        private static Label CreateLabel(string fontFamily, string fontSizeKey, string textColorKey)
        {
            var label = new Label { FontFamily = fontFamily };
            label.SetDynamicResource(Label.FontSizeProperty, fontSizeKey);
            label.SetDynamicResource(Label.TextColorProperty, textColorKey);
            return label;
        }

        /// <summary>
        /// The page's own resources are searched first, then the application's, so a page entry
        /// overrides an application entry with the same key. When neither has the key, or there is
        /// no current application, default(T) is returned, which is null for reference types such
        /// as a converter. A value found under the key but of another type makes the cast throw.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value)
                || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
            {
                return (T)value;
            }

            return default(T);
        }
    }
}
