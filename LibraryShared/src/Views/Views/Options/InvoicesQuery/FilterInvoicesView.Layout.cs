/*
 * Builds a framed expander whose header arrow image switches with IsExpanded, and whose body is
 * built by FilterTemplate.
 */
using FFImageLoading.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options.InvoicesQuery
{
    public partial class FilterInvoicesView : ContentView
    {
        private ContentView filterInvoices;
        private Expander SearchExpander;

        /// <summary>
        /// Binds IsExpanded to the binding context's FilterExpanded, so that value opens or closes
        /// the search panel.
        /// </summary>
        private void InitializeComponent()
        {
            filterInvoices = this;

            SearchExpander = new Expander();
            SearchExpander.SetBinding(Expander.IsExpandedProperty, "FilterExpanded");

            var title = new Label
            {
                Text = "Buscar facturas",
                Style = (Style)Application.Current.Resources["SubTitleStyle"]
            };

            var arrow = new CachedImage
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HeightRequest = 10d
            };

            var expandedTrigger = new DataTrigger(typeof(CachedImage))
            {
                Binding = new Binding("IsExpanded", source: SearchExpander),
                Value = "True"
            };
            expandedTrigger.Setters.Add(new Setter
            {
                Property = CachedImage.SourceProperty,
                Value = new ImageResourceExtension { Source = "Shared.arrow-up" }.ProvideValue(null)
            });
            arrow.Triggers.Add(expandedTrigger);

            var collapsedTrigger = new DataTrigger(typeof(CachedImage))
            {
                Binding = new Binding("IsExpanded", source: SearchExpander),
                Value = "False"
            };
            collapsedTrigger.Setters.Add(new Setter
            {
                Property = CachedImage.SourceProperty,
                Value = new ImageResourceExtension { Source = "Shared.arrow-down" }.ProvideValue(null)
            });
            arrow.Triggers.Add(collapsedTrigger);

            var header = new StackLayout
            {
                Padding = new Thickness(10d),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            header.Children.Add(title);
            header.Children.Add(arrow);

            SearchExpander.Header = header;
            var nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            ((INameScope)nameScope).RegisterName("filterInvoices", filterInvoices);
            ((INameScope)nameScope).RegisterName("SearchExpander", SearchExpander);
            var loader = new FilterTemplate { parentValues = new object[] { SearchExpander, this } };
            SearchExpander.ContentTemplate = new DataTemplate(loader.LoadDataTemplate);

            Content = new Frame
            {
                Padding = new Thickness(0d),
                IsClippedToBounds = true,
                Content = SearchExpander
            };
        }
    }
}
