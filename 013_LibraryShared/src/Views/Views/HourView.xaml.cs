using Xamarin.Forms;
using Domain.Cemento.Resources.StringResources;
using LibraryShared.Resources.Messages;
using Constants.Shared.Contents;
using Common.Shared.Constants.Catalogs;
using Constants.Base.Enumerations;
using System.Diagnostics.CodeAnalysis;


namespace LibraryShared.Views.Views
{
    public partial class HourView : CarouselView
    {
        public HourView()
        {
            // Loads the carousel's layout from HourView.xaml, so it must run before any named
            // element is used.
            InitializeComponent();

        }
    }
}
