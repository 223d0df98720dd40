/*
 * Master-detail page marked obsolete that loads its compiled XAML and, on each appearance, paints
 * its detail area with the application's GreenColor resource.
 */
using LibraryBase.Welronex.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryBase.Welronex.Views.Pages.Navigation
{
    [Obsolete("No se usa Flyout por incompatibilidad con PRISM")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelronexMainPage : MasterDetailPage
    {
        public WelronexMainPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The key must exist in the application resources and hold a Color, otherwise this
            // line throws.
            this.Detail.BackgroundColor = (Color)Application.Current.Resources["GreenColor"];
        }
    }
}
