/*
 * Popup page whose Entry handler strips dots, commas and minus signs from typed text, so only
 * other characters stay.
 */
using FFImageLoading.Forms;


using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldaNix.Cement.Views.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProductPopupPage : PopupPage
    {
        public  EditProductPopupPage()
        {
            InitializeComponent();            
        }

        void RemoveDot(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            try
            {
                //Prevent a loop
                entry.TextChanged -= RemoveDot;
                // A null Text makes Contains throw; the catch swallows it and finally re-attaches
                // the handler.
                var value = entry.Text;

                //Do your remove
                if (value.Contains(".") || value.Contains(",") || value.Contains("-"))
                {
                    // For example, "1.5-0" becomes "150".
                    value = value.Replace(".", string.Empty).Replace(",", string.Empty).Replace("-", string.Empty);
                    // This assignment raises TextChanged again, but the handler is detached at
                    // this point, so it does not re-enter.
                    entry.Text = value;
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                //Enable your textbox again
                entry.TextChanged += RemoveDot;
            }
        }
    }
}
