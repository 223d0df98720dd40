// Stand-in for Xamarin.Forms.PancakeView: a ContentView with rounded corners and a border, the Border value and
// its XAML markup extension. Corners and border are kept as values; there is no native drawing here.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty BorderProperty = BindableProperty.Create(nameof(Border), typeof(Border), typeof(PancakeView));

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public Border Border
        {
            get => (Border)GetValue(BorderProperty);
            set => SetValue(BorderProperty, value);
        }
    }

    public class Border
    {
        public Color Color { get; set; }

        public int Thickness { get; set; }
    }

    public class BorderMarkup : IMarkupExtension<Border>
    {
        public Color Color { get; set; }

        public int Thickness { get; set; }

        public Border ProvideValue(IServiceProvider serviceProvider) => new Border { Color = Color, Thickness = Thickness };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
