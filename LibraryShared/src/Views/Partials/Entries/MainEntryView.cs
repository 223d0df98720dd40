using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Views.Partials.Entries
{
    /// <summary>
    /// Captioned entry: icon and caption (Text) above an entry whose text is EntryTxt (two-way).
    /// </summary>
    public class MainEntryView : ContentView
    {
        public static readonly BindableProperty EntryTxtProperty = BindableProperty.Create(nameof(EntryTxt), typeof(string), typeof(MainEntryView), defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(string), typeof(MainEntryView),
            propertyChanged: (bindable, oldValue, newValue) => ((MainEntryView)bindable)._icon.Source = (ImageSource)new ImageResourceExtension { Source = (string)newValue }.ProvideValue(null));

        public static readonly BindableProperty KeyboardInputTypeProperty = BindableProperty.Create(nameof(KeyboardInputType), typeof(Keyboard), typeof(MainEntryView), Keyboard.Default,
            propertyChanged: (bindable, oldValue, newValue) => ((MainEntryView)bindable)._entry.Keyboard = (Keyboard)newValue);

        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(MainEntryView),
            propertyChanged: (bindable, oldValue, newValue) => ((MainEntryView)bindable)._entry.Placeholder = (string)newValue);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MainEntryView),
            propertyChanged: (bindable, oldValue, newValue) => ((MainEntryView)bindable)._caption.Text = (string)newValue);

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 20, WidthRequest = 20 };
        private readonly Label _caption = new Label();
        private readonly Entry _entry = new Entry { HorizontalOptions = LayoutOptions.FillAndExpand };

        public string EntryTxt
        {
            get => (string)GetValue(EntryTxtProperty);
            set => SetValue(EntryTxtProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public Keyboard KeyboardInputType
        {
            get => (Keyboard)GetValue(KeyboardInputTypeProperty);
            set => SetValue(KeyboardInputTypeProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public MainEntryView()
        {
            _caption.SetDynamicResource(StyleProperty, "MainStyle");
            _entry.SetBinding(Entry.TextProperty, new Binding(nameof(EntryTxt), BindingMode.TwoWay, source: this));
            Content = new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _icon, _caption } },
                    _entry
                }
            };
        }
    }
}
