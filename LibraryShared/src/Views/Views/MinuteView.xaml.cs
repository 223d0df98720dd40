/*
 * Carousel view code-behind; the constructor just builds the items and templates defined in its
 * XAML.
 */
using Xamarin.Forms;
using LibraryShared.Resources.Messages;
using System.Diagnostics.CodeAnalysis;


namespace LibraryShared.Views.Views
{
    public partial class MinuteView : CarouselView
    {
        public MinuteView()
        {
            InitializeComponent();
        }
    }
}
