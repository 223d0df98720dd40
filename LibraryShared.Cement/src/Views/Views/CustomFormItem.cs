using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using Xamarin.Forms;

namespace LibraryShared.Cement.Views.Views
{
    /// <summary>
    /// Form row: LeftIcon (when ShowIcon), the LeftText caption, the RightText value and a right
    /// arrow (when ShowArrow). Taps are left to the enclosing layout.
    /// </summary>
    public class CustomFormItem : ContentView
    {
        public static readonly BindableProperty LeftIconProperty = BindableProperty.Create(nameof(LeftIcon), typeof(ImageSource), typeof(CustomFormItem),
            propertyChanged: (bindable, oldValue, newValue) => ((CustomFormItem)bindable)._icon.Source = (ImageSource)newValue);

        public static readonly BindableProperty ShowIconProperty = BindableProperty.Create(nameof(ShowIcon), typeof(bool), typeof(CustomFormItem), false,
            propertyChanged: (bindable, oldValue, newValue) => ((CustomFormItem)bindable)._icon.IsVisible = (bool)newValue);

        public static readonly BindableProperty ShowArrowProperty = BindableProperty.Create(nameof(ShowArrow), typeof(bool), typeof(CustomFormItem), false,
            propertyChanged: (bindable, oldValue, newValue) => ((CustomFormItem)bindable)._arrow.IsVisible = (bool)newValue);

        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(nameof(LeftText), typeof(string), typeof(CustomFormItem),
            propertyChanged: (bindable, oldValue, newValue) => ((CustomFormItem)bindable)._leftText.Text = (string)newValue);

        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(nameof(RightText), typeof(string), typeof(CustomFormItem),
            propertyChanged: (bindable, oldValue, newValue) => ((CustomFormItem)bindable)._rightText.Text = (string)newValue);

        private readonly SvgCachedImage _icon = new SvgCachedImage { HeightRequest = 25, WidthRequest = 25, IsVisible = false };
        private readonly SvgCachedImage _arrow = new SvgCachedImage { HeightRequest = 10, IsVisible = false, Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null) };
        private readonly Label _leftText = new Label { VerticalOptions = LayoutOptions.Center };
        private readonly Label _rightText = new Label { HorizontalOptions = LayoutOptions.EndAndExpand, HorizontalTextAlignment = TextAlignment.End, VerticalOptions = LayoutOptions.Center };

        public ImageSource LeftIcon
        {
            get => (ImageSource)GetValue(LeftIconProperty);
            set => SetValue(LeftIconProperty, value);
        }

        public bool ShowIcon
        {
            get => (bool)GetValue(ShowIconProperty);
            set => SetValue(ShowIconProperty, value);
        }

        public bool ShowArrow
        {
            get => (bool)GetValue(ShowArrowProperty);
            set => SetValue(ShowArrowProperty, value);
        }

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

        public CustomFormItem()
        {
            _leftText.SetDynamicResource(StyleProperty, "MainStyle");
            _rightText.SetDynamicResource(StyleProperty, "DescriptionStyle");
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _icon, _leftText, _rightText, _arrow } };
        }
    }
}
