using LibraryShared.Cement.Classes.Converters;
using LibraryShared.Views.Partials;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace LibraryOrder.Cement.Views.Pages.StepFive
{
    public partial class CementStepFivePage
    {
        /// <summary>
        /// Builds the page in code from the builders of the other pieces: the order header, the
        /// contingency and novelty notices, one summary per product (CreateOrderSummaryView, with
        /// the product's alert above it when it has one), the order totals and the send button.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary
            {
                { "GreenCementTypeConverter", new GreenCementTypeConverter() }
            };
            BackgroundColor = Device.RuntimePlatform == Device.iOS ? Color.Transparent : Color.Default;
            NavigationPage.SetTitleView(this, new NavTitleShared());

            var content = new StackLayout { Spacing = 10 };
            content.Children.Add(new TitleView { Image = "Shared.shopping-cart", Text = "HAZ TU PEDIDO" });

            var stepNumber = CreateLabel("Trade", "Small", "GrayColor");
            stepNumber.Text = "Paso No. 5";
            var stepName = CreateLabel("TradeBold", "SubTitle", "BlueColor");
            stepName.Text = "CONFIRMA TU PEDIDO";
            content.Children.Add(new StackLayout { Spacing = 0, Children = { stepNumber, stepName } });

            var contingencyMessage = CreateLabel("TradeBold", "Description", "WhiteColor");
            contingencyMessage.SetBinding(Label.TextProperty, "ContingencyMessage");
            var contingencyFrame = new Frame { Content = contingencyMessage };
            contingencyFrame.SetBinding(VisualElement.BackgroundColorProperty, "OrangeWhenContingency");
            contingencyFrame.SetBinding(VisualElement.IsVisibleProperty, "IsContingency");
            content.Children.Add(contingencyFrame);

            var noveltyMessage = CreateLabel("TradeBold", "Description", "BlueColor");
            noveltyMessage.SetBinding(Label.TextProperty, "NoveltyAlertPriority.Message");
            content.Children.Add(noveltyMessage);

            var header = new StackLayout { Padding = new Thickness(14, 10), Spacing = 9 };
            header.Children.Add(CreateBoundRow("AccountTypeLabel", "AccountName"));
            header.Children.Add(CreateSummaryRow("Dirección", "AccountAddress"));
            header.Children.Add(CreateSummaryRow("Condición de pago", "PaymentCondition"));
            header.Children.Add(CreateBoundRow("DownloadTypeLabel", "DownloadType"));
            content.Children.Add(new Frame { Padding = new Thickness(0), BackgroundColor = Color.White, Content = header });

            var products = new StackLayout();
            products.SetBinding(BindableLayout.ItemsSourceProperty, "ProductsList");
            BindableLayout.SetItemTemplateSelector(products, new ProductDataTemplateSelector
            {
                ProductWithAlertTemplate = new DataTemplate(CreateProductWithAlertView),
                ProductWithOutAlertTemplate = new DataTemplate(CreateOrderSummaryView)
            });
            content.Children.Add(products);

            var totals = new StackLayout { Padding = new Thickness(14, 10), Spacing = 9 };
            totals.Children.Add(CreateSummaryRow("Subtotal", "SubTotal"));
            totals.Children.Add(CreateSummaryRow("IVA", "TotalIva"));
            totals.Children.Add(CreateSummaryRow("Precio del descargue", "DownloadPrice"));
            var freight = CreateSummaryRow("Flete", "TotalFreight");
            freight.SetBinding(VisualElement.IsVisibleProperty, "VisibleFreight");
            totals.Children.Add(freight);
            totals.Children.Add(CreateSummaryRow("Total a pagar", "TotalToPay"));
            content.Children.Add(new Frame { Padding = new Thickness(0), BackgroundColor = Color.White, Content = totals });

            var sendButton = new Button { Text = "ENVIAR PEDIDO", VerticalOptions = LayoutOptions.EndAndExpand };
            sendButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "BlueColor");
            sendButton.SetBinding(Button.CommandProperty, "NextStepButtonCommand");

            var mainLayout = new StackLayout { Padding = new Thickness(6), Spacing = 10 };
            mainLayout.Children.Add(new ScrollView { Content = content });
            mainLayout.Children.Add(sendButton);
            Content = new PancakeView { Content = mainLayout };
        }

        /// <summary>
        /// The combo rows of a product summary: the compact row of CreateProductTemplate, bound to
        /// the combo item's Name and Quantity.
        /// </summary>
        private DataTemplate CreateComboItemTemplate() => CreateProductTemplate();

        private View CreateProductWithAlertView()
        {
            var alert = CreateLabel("TradeBold", "Small", "OrangeColor");
            alert.SetBinding(Label.TextProperty, "NoveltyAlertMessage.Message");
            return new StackLayout { Spacing = 0, Children = { alert, CreateOrderSummaryView() } };
        }

        private Grid CreateSummaryRow(string caption, string valuePath) =>
            CreateDetailRow(caption, valuePath, LayoutOptions.Start, LayoutOptions.EndAndExpand);

        /// <summary>
        /// A summary row whose caption, like its value, comes from the view model.
        /// </summary>
        private Grid CreateBoundRow(string captionPath, string valuePath)
        {
            var row = CreateSummaryRow(null, valuePath);
            row.Children[0].SetBinding(Label.TextProperty, captionPath);
            return row;
        }
    }
}
