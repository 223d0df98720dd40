using Common.Enum;
using Xamarin.Forms;

namespace LibraryShared.Cement.Views.Partials
{
    /// <summary>
    /// Two-tab switch between the product categories. The tapped tab sets TypeSelected (bound two-way)
    /// and the selected one is drawn in BlueColor.
    /// </summary>
    public class SegmentedControlPartialView : ContentView
    {
        public static readonly BindableProperty TypeSelectedProperty = BindableProperty.Create(nameof(TypeSelected), typeof(CategoryProductEnum), typeof(SegmentedControlPartialView), CategoryProductEnum.NotSelected, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((SegmentedControlPartialView)bindable).PaintTabs());

        private readonly Button _welronexe = new Button { Text = "Cemento, cal y mortero", HorizontalOptions = LayoutOptions.FillAndExpand };
        private readonly Button _adds = new Button { Text = "Agregados", HorizontalOptions = LayoutOptions.FillAndExpand };

        public CategoryProductEnum TypeSelected
        {
            get => (CategoryProductEnum)GetValue(TypeSelectedProperty);
            set => SetValue(TypeSelectedProperty, value);
        }

        public SegmentedControlPartialView()
        {
            _welronexe.Clicked += (sender, e) => TypeSelected = CategoryProductEnum.Welronexe;
            _adds.Clicked += (sender, e) => TypeSelected = CategoryProductEnum.Adds;
            PaintTabs();
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 0, Children = { _welronexe, _adds } };
        }

        private void PaintTabs()
        {
            Paint(_welronexe, TypeSelected == CategoryProductEnum.Welronexe);
            Paint(_adds, TypeSelected == CategoryProductEnum.Adds);
        }

        private static void Paint(Button tab, bool selected)
        {
            tab.SetDynamicResource(BackgroundColorProperty, selected ? "BlueColor" : "GrayTabbed");
            tab.SetDynamicResource(Button.TextColorProperty, selected ? "WhiteColor" : "BlueColor");
        }
    }
}
