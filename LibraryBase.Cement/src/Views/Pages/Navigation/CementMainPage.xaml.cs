/*
 * A flyout-style main page, marked obsolete, whose only behaviour is colouring its detail area. It
 * sets that colour from the application resources whenever the page appears.
 */
using VeldaNix.Cement.ViewModels;
using VeldaNix.Cement.Views.Pages;
using LibraryOrder.Cement.Views.Pages;
using LibraryShared.Classes.Constants;
using System;
using Unity;
using LibraryShared.Classes;
using LibraryShared.Classes.Dependencies;
using LibraryShared.Views;
using LibraryShared.Views.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;

namespace LibraryBase.Cement.Views.Pages.Navigation
{
    [Obsolete("No se usa Flyout por incompatibilidad con PRISM")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CementMainPage : MasterDetailPage
    {
        public CementMainPage()
        {

            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            // The detail background is set after the base call. The "GreenColor" resource must
            // exist and hold a Color, or the lookup or cast throws.
            base.OnAppearing();
            (Detail).BackgroundColor = (Color)Application.Current.Resources["GreenColor"];
        }
    }
}
