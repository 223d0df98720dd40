/*
 * Builds, in code, the order summary card for the order detail page. The card holds a four-column,
 * four-row grid with the product icon, the product and quantity, edit and cancel buttons, the
 * delivery date, the order's combo items and a dispatch button. Most content is bound to the
 * page's binding context. Appearance switches come from data triggers made by CreateTrigger. Three
 * elements read a shipping condition code through MainOrderPag's binding context instead, so a
 * code of "02" hides the delivery date and relabels the dispatch button. Colors, sizes and styles
 * come from FindResource, which checks the page's resources before the application's.
 */
using System;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Pages
{
    public partial class OrderDetailPage : ContentPage
    {
        /// <summary>
        /// Returns a new view tree on every call, so each call yields separate controls with
        /// separate triggers and bindings; nothing is cached on the page.
        /// </summary>
        private View CreateOrderView()
        {
            var card = new PancakeView
            {
                Margin = new Thickness(10),
                Padding = new Thickness(5),
                BackgroundColor = (Color)FindResource("ContainerColor"),
                CornerRadius = 10,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };

            // Column layout is icon (Auto), summary (Star, takes the leftover width), edit (Auto),
            // cancel (Auto); rows hold the header, the delivery date, the combo list and the
            // dispatch button, in that order.
            var grid = new Grid
            {
                Margin = new Thickness(2),
                ColumnSpacing = 10,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            // Product icon: bag or bulk depending on the order type
            var productIcon = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 60,
                Margin = new Thickness(0, 10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageResource("Cement.Shared.iconSakGreen"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Binds the icon's width to its own HeightRequest, so it renders as a 60 by 60 square;
            // with no row or column set, it sits at row 0, column 0.
            productIcon.SetBinding(VisualElement.WidthRequestProperty, new Binding("HeightRequest", source: RelativeBindingSource.Self));
            // The False trigger repeats the default source; when neither trigger matches, the
            // source falls back to the bag icon set above.
            productIcon.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsGranel"), "False", CachedImage.SourceProperty, ImageResource("Cement.Shared.iconSakGreen")));
            productIcon.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsGranel"), "True", CachedImage.SourceProperty, ImageResource("Cement.MinOrder.icon-granel-green")));
            grid.Children.Add(productIcon);

            // Edit button
            var editButton = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 34,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageResource("Cement.Shared.buttonEdit"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(editButton, 2);
            var editTap = new TapGestureRecognizer();
            // Only a TapGestureRecognizer makes the image act as a button, and its command is
            // resolved by name from the inherited binding context.
            editTap.SetBinding(TapGestureRecognizer.CommandProperty, "ModifyCommand");
            editButton.GestureRecognizers.Add(editTap);
            // A false CanModify only dims the button to half opacity; the tap recognizer stays
            // attached, so whether anything happens is up to ModifyCommand.
            editButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("CanModify"), "False", VisualElement.OpacityProperty, 0.5));
            // This trigger is independent of the opacity trigger, so a canceled order hides the
            // button whatever CanModify says.
            editButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCanceled"), "True", VisualElement.IsVisibleProperty, false));
            grid.Children.Add(editButton);

            // Cancel button
            var cancelButton = new SvgCachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 34,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = ImageResource("Cement.Shared.buttonDelete"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(cancelButton, 3);
            var cancelTap = new TapGestureRecognizer();
            cancelTap.SetBinding(TapGestureRecognizer.CommandProperty, "CancelCommand");
            cancelButton.GestureRecognizers.Add(cancelTap);
            // Same pattern as the edit button: IsCancelable dims it and IsCanceled hides it.
            cancelButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCancelable"), "False", VisualElement.OpacityProperty, 0.5));
            cancelButton.Triggers.Add(CreateTrigger(typeof(SvgCachedImage), new Binding("IsCanceled"), "True", VisualElement.IsVisibleProperty, false));
            grid.Children.Add(cancelButton);

            // Product and quantity
            var summary = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(summary, 0);
            Grid.SetColumn(summary, 1);

            var productLabel = new Label
            {
                FontSize = (double)FindResource("Small"),
                Style = (Style)FindResource("SubTitleStyle"),
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.End
            };
            productLabel.SetBinding(Label.TextProperty, "Order.ProductDesc");
            summary.Children.Add(productLabel);

            var quantityStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Start
            };

            var quantityLabel = new Label
            {
                FontSize = (double)FindResource("Small"),
                Style = (Style)FindResource("SubTitleStyle")
            };
            // N0 rounds to whole numbers and adds the current culture's group separator, so 1234.6
            // shows as "1,235" under a culture that groups with commas.
            quantityLabel.SetBinding(Label.TextProperty, new Binding("Order.Quantity", stringFormat: "{0:N0}"));
            quantityStack.Children.Add(quantityLabel);

            var unitLabel = new Label
            {
                FontSize = (double)FindResource("Small"),
                Style = (Style)FindResource("SubTitleStyle")
            };
            // The unit label has no default text, so it stays empty unless IsGranel matches
            // "False" or "True"; those select "Sacos" or "Ton".
            unitLabel.Triggers.Add(CreateTrigger(typeof(Label), new Binding("IsGranel"), "False", Label.TextProperty, "Sacos"));
            unitLabel.Triggers.Add(CreateTrigger(typeof(Label), new Binding("IsGranel"), "True", Label.TextProperty, "Ton"));
            quantityStack.Children.Add(unitLabel);

            summary.Children.Add(quantityStack);
            grid.Children.Add(summary);

            // Delivery date caption
            var deliveryCaption = new Label
            {
                Margin = new Thickness(0, 0, 0, 5),
                FontSize = (double)FindResource("Description"),
                Style = (Style)FindResource("CardLabelStyle"),
                Text = "Fecha de entrega",
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(deliveryCaption, 1);
            // The caption spans columns 0 and 1, while the date value below starts at column 1.
            // They share a column and rely on opposite alignments (caption default start, value
            // end) to stay apart.
            Grid.SetColumnSpan(deliveryCaption, 2);
            // The shipping code comes from CreateShipCondCodeBinding rather than the card's own
            // context; when it equals "02" the caption is hidden, together with the date value
            // that uses the same trigger.
            deliveryCaption.Triggers.Add(CreateTrigger(typeof(Label), CreateShipCondCodeBinding(), "02", VisualElement.IsVisibleProperty, false));
            grid.Children.Add(deliveryCaption);

            // Delivery date value
            var deliveryDate = new Label
            {
                Margin = new Thickness(0, 0, 0, 5),
                FontSize = (double)FindResource("Description"),
                HorizontalOptions = LayoutOptions.End,
                Style = (Style)FindResource("CardLabelStyle"),
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(deliveryDate, 1);
            Grid.SetColumn(deliveryDate, 1);
            Grid.SetColumnSpan(deliveryDate, 3);
            // The converter runs first and turns the stored value into a date, then the string
            // format renders it as day/month/year, for example 05/03/2024.
            deliveryDate.SetBinding(Label.TextProperty, new Binding("Order.DeliveryDate", converter: (IValueConverter)FindResource("stringToDateConverter"), stringFormat: "{0:dd/MM/yyyy}"));
            deliveryDate.Triggers.Add(CreateTrigger(typeof(Label), CreateShipCondCodeBinding(), "02", VisualElement.IsVisibleProperty, false));
            grid.Children.Add(deliveryDate);

            // Combo items of the order
            var combos = new StackLayout
            {
                Margin = new Thickness(0, 10, 0, 10),
                Padding = new Thickness(0),
                VerticalOptions = LayoutOptions.Fill,
                Spacing = 10
            };
            Grid.SetRow(combos, 2);
            Grid.SetColumnSpan(combos, 4);
            // The stack is filled by BindableLayout: one child per item in OrdersWithCombos,
            // rebuilt when that source changes.
            combos.SetBinding(BindableLayout.ItemsSourceProperty, "OrdersWithCombos");
            // The DataTemplate calls CreateOrderComboView once per item, so each combo row gets
            // its own fresh view.
            BindableLayout.SetItemTemplate(combos, new DataTemplate(CreateOrderComboView));
            grid.Children.Add(combos);

            // Dispatches / schedules button
            var dispatchFrame = new Frame
            {
                Padding = new Thickness(12),
                Margin = new Thickness(0),
                BackgroundColor = (Color)FindResource("BlueColor")
            };
            // The whole frame carries the tap recognizer, so a tap on the icon, the label or the
            // padding all run GoToDispatchCommand.
            Grid.SetRow(dispatchFrame, 3);
            Grid.SetColumnSpan(dispatchFrame, 4);
            var dispatchTap = new TapGestureRecognizer();
            dispatchTap.SetBinding(TapGestureRecognizer.CommandProperty, "GoToDispatchCommand");
            dispatchFrame.GestureRecognizers.Add(dispatchTap);

            var dispatchGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };

            var truckIcon = new SvgCachedImage
            {
                HeightRequest = 25,
                Source = ImageResource("Cement.Shared.truck")
            };
            dispatchGrid.Children.Add(truckIcon);

            var dispatchLabel = new Label
            {
                FontSize = (double)FindResource("Description"),
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("SearchProductStyle"),
                Text = "VER DESPACHOS",
                TextColor = (Color)FindResource("WhiteColor")
            };
            Grid.SetColumn(dispatchLabel, 1);
            // With shipping code "02" the button reads "VER AGENDAS" instead of the default "VER
            // DESPACHOS"; the command it runs stays the same.
            dispatchLabel.Triggers.Add(CreateTrigger(typeof(Label), CreateShipCondCodeBinding(), "02", Label.TextProperty, "VER AGENDAS"));
            dispatchGrid.Children.Add(dispatchLabel);

            dispatchFrame.Content = dispatchGrid;
            grid.Children.Add(dispatchFrame);

            card.Content = grid;
            return card;
        }

        /// <summary>
        /// Returns a new Binding on each call because one Binding instance is applied to one
        /// target; the three triggers that use it each need their own. The explicit source makes
        /// the path start at MainOrderPag's BindingContext rather than this card's context.
        /// </summary>
        private Binding CreateShipCondCodeBinding()
        {
            return new Binding("BindingContext.OrderDetail.Header.ShipCondCode", source: MainOrderPag);
        }

        /// <summary>
        /// Builds a DataTrigger with exactly one setter. The trigger applies setterValue to
        /// property while the bound value matches value, and the property reverts once it stops
        /// matching. Static because it uses no page state.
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

        private static ImageSource ImageResource(string source)
        {
            // Calls the markup extension directly outside XAML with no service provider; the cast
            // throws if ProvideValue returns something other than an ImageSource.
            return (ImageSource)new ImageResourceExtension { Source = source }.ProvideValue(null);
        }

        private object FindResource(string key)
        {
            // Page-level resources take precedence, so the page can override an application
            // resource under the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // A key missing from both dictionaries makes the indexer throw. Callers also cast the
            // result directly, so a resource of the wrong type fails with an invalid cast.
            return Application.Current.Resources[key];
        }
    }
}
