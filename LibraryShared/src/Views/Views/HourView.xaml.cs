/*
 * Carousel view code-behind whose constructor only loads the layout declared in its XAML markup.
 */
using Xamarin.Forms;
using LibraryShared.Resources.Messages;
using System.Diagnostics.CodeAnalysis;


namespace LibraryShared.Views.Views
{
    public partial class HourView : CarouselView
    {
        public HourView()
        {
            InitializeComponent();

        }
    }
}
