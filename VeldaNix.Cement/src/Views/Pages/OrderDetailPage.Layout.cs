using LibraryShared.Cement.Views.Partials.Messages;
using LibraryShared.Classes.Converters;
using LibraryShared.Views.Partials;
using VeldaNix.Cement.Views.Pages.Views;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VeldaNix.Cement.Views.Pages
{
    /// <summary>
    /// The page built in code, named "MainOrderPag" for the ship-condition bindings of the cards:
    /// header, alert, product cards (ProductDataTemplateSelector over OrderTemplate and
    /// CreateOrderView), the state of each line, the payment detail and the order actions.
    /// </summary>
    public partial class OrderDetailPage
    {
        private OrderDetailPage MainOrderPag;

        private sealed partial class OrderTemplate
        {
            internal OrderDetailPage root;
        }

        private sealed class ComboTemplate
        {
            internal OrderDetailPage root;

            internal object LoadDataTemplate() => root.CreateOrderComboView();
        }

        private void InitializeComponent()
        {
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("MainOrderPag", this);
            MainOrderPag = this;

            Resources.Add("stringToDateConverter", new StringToDateConverter());
            Resources.Add("IsNotNullOrEmptyConverter", new IsNotNullOrEmptyConverter());
            NavigationPage.SetTitleView(this, new NavTitleShared());

            var content = new StackLayout { Padding = new Thickness(5), Spacing = 10 };

            var titleView = new TitleView { Image = "Shared.order-number" };
            titleView.SetBinding(TitleView.TextProperty, "Title");
            content.Children.Add(titleView);

            var header = new StackLayout { Spacing = 3 };
            header.Children.Add(CreateHeaderRow("Estado", "Status"));
            header.Children.Add(CreateHeaderRow("Fecha del pedido", "OrderDate"));
            header.Children.Add(CreateHeaderRow("Condición de pago", "PayCondition"));
            header.Children.Add(CreateHeaderRow("Entregado", "DeliveredPercent"));
            var globalStatus = new Label { TextColor = (Color)FindResource("WhiteColor") };
            globalStatus.SetBinding(Label.TextProperty, "GlobalStatus.Description");
            var badge = new Frame { Padding = new Thickness(13, 4), HorizontalOptions = LayoutOptions.Start, Content = globalStatus };
            badge.SetBinding(BackgroundColorProperty, "GlobalStatus.Color");
            badge.SetBinding(IsVisibleProperty, "GlobalStatus", converter: new IsNotNullOrEmptyConverter());
            header.Children.Add(badge);
            content.Children.Add(new Frame { CornerRadius = 10, BackgroundColor = (Color)FindResource("ContainerColor"), Content = header });

            var priorityAlert = new AlertMessageView();
            priorityAlert.SetValue(AlertMessageView.MessageTypeProperty, AlertMessageView.MessageTypeEnum.Warning);
            priorityAlert.SetBinding(AlertMessageView.MessageProperty, "NoveltyAlertPriority.Message");
            priorityAlert.SetBinding(IsVisibleProperty, "NoveltyAlertPriority", converter: new IsNotNullOrEmptyConverter());
            content.Children.Add(priorityAlert);

            var products = new StackLayout();
            products.SetBinding(BindableLayout.ItemsSourceProperty, "Products");
            BindableLayout.SetItemTemplateSelector(products, new ProductDataTemplateSelector
            {
                ProductWithAlertTemplate = new DataTemplate(new OrderTemplate { root = this }.LoadDataTemplate),
                ProductWithOutAlertTemplate = new DataTemplate(CreateOrderView)
            });
            content.Children.Add(products);

            var states = new StackLayout();
            states.SetBinding(BindableLayout.ItemsSourceProperty, "OrderDetail.Details");
            BindableLayout.SetItemTemplate(states, CreateOrderStateTemplate());
            content.Children.Add(states);

            var payDetail = new Expander
            {
                Header = new Label { Text = "Detalle del pago", Style = (Style)FindResource("SubTitleStyle") },
                ContentTemplate = new DataTemplate(new PayDetailTemplate().LoadDataTemplate)
            };
            payDetail.SetBinding(Expander.IsExpandedProperty, "PayDetailIsExpanded");
            content.Children.Add(payDetail);

            content.Children.Add(CreateActionButton("VERIFICAR DISPONIBILIDAD", "VerifyAvailabilityCommand", "IsAvailabilityEnabled"));
            content.Children.Add(CreateActionButton("CONFIRMAR MODIFICACIÓN", "ConfirmOrderCommand", "HasToConfirm"));
            content.Children.Add(CreateActionButton("PAGAR EN LÍNEA", "GoToPayCommand", "IsConfirmed"));
            var schedule = CreateActionButton("AGENDAR", "ScheduleCommand", null);
            // Schedules exist for orders the customer picks up only.
            schedule.IsVisible = false;
            schedule.Triggers.Add(CreateTrigger(typeof(Button), CreateShipCondCodeBinding(), "02", IsVisibleProperty, true));
            content.Children.Add(schedule);
            content.Children.Add(CreateActionButton("REPETIR PEDIDO", "RepeatOrderCommand", null));
            content.Children.Add(CreateActionButton("CANCELAR PEDIDO", "CancelAllOrderCommand", null));

            Content = new ScrollView { Content = content };
        }

        /// <summary>
        /// A line of a combo (OrderDetailModel); single products list themselves and stay hidden.
        /// </summary>
        private View CreateOrderComboView()
        {
            var name = new Label { FontSize = (double)FindResource("Description"), Style = (Style)FindResource("CardLabelStyle") };
            name.SetBinding(Label.TextProperty, "ProductDesc");
            var quantity = new Label { FontSize = (double)FindResource("Description"), Style = (Style)FindResource("CardLabelStyle"), HorizontalOptions = LayoutOptions.EndAndExpand };
            quantity.SetBinding(Label.TextProperty, "Quantity", stringFormat: "{0:N0}");
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { name, quantity } };
            row.SetBinding(IsVisibleProperty, "IsComboProduct");
            return row;
        }

        private View CreateHeaderRow(string caption, string path)
        {
            var value = new Label { Style = (Style)FindResource("SubTitleStyle"), HorizontalOptions = LayoutOptions.EndAndExpand };
            value.SetBinding(Label.TextProperty, path);
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { new Label { Text = caption, Style = (Style)FindResource("DescriptionStyle") }, value }
            };
        }

        private Button CreateActionButton(string text, string command, string visibleWhen)
        {
            var button = new Button { Text = text, TextColor = (Color)FindResource("WhiteColor"), BackgroundColor = (Color)FindResource("BlueColor") };
            button.SetBinding(Button.CommandProperty, command);
            if (visibleWhen != null)
                button.SetBinding(IsVisibleProperty, visibleWhen);
            return button;
        }
    }
}
