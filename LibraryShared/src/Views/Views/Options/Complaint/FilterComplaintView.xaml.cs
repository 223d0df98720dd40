using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Views.Views.Options.Complaint
{
    /// <summary>
    /// Representa la vista de filtros de búsqueda para las quejas
    /// </summary>
    public partial class FilterComplaintView : ContentView
    {
        /// <summary>
        /// Constructor de la vista
        /// </summary>
        public FilterComplaintView()
        {
            // Builds the layout declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
