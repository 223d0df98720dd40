using Xamarin.Forms;

namespace LibraryShared.Views.Labels
{
    /// <summary>
    /// Amount row: Title on the left, Amount on the right and a line below.
    /// </summary>
    public class LabelWithLineView : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(LabelWithLineView),
            propertyChanged: (bindable, oldValue, newValue) => ((LabelWithLineView)bindable)._title.Text = (string)newValue);

        public static readonly BindableProperty AmountProperty = BindableProperty.Create(nameof(Amount), typeof(string), typeof(LabelWithLineView),
            propertyChanged: (bindable, oldValue, newValue) => ((LabelWithLineView)bindable)._amount.Text = (string)newValue);

        private readonly Label _title = new Label();
        private readonly Label _amount = new Label { HorizontalOptions = LayoutOptions.EndAndExpand };

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string Amount
        {
            get => (string)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }

        public LabelWithLineView()
        {
            _title.SetDynamicResource(StyleProperty, "DescriptionStyle");
            _amount.SetDynamicResource(StyleProperty, "MainStyle");
            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _title, _amount } },
                    new BoxView { HeightRequest = 1 }
                }
            };
        }
    }
}
