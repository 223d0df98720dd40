/*
 * Code-behind for a reusable view whose constructor only loads its markup.
 */
using Xamarin.Forms;

namespace VeldaNix.Cement.Views.Partials
{
    public partial class BagStatusView : ContentView
    {
        public BagStatusView()
        {
            InitializeComponent();
        }
    }
}
