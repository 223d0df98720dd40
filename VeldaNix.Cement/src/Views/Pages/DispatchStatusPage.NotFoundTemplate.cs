/*
 * Builds a template for an empty-result card whose message follows the page's IsDeliveryType flag.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LibraryShared.Resources.Messages;
using LibraryShared.Classes;
using LibraryShared.Enums;
using LibraryShared.Views.Partials.Cards;

namespace VeldaNix.Cement.Views.Pages
{
    public partial class DispatchStatusPage : ContentPage
    {
        private DataTemplate CreateNotFoundTemplate()
        {
            // The factory runs for each card created, so each card gets its own trigger.
            return new DataTemplate(() =>
            {
                var card = new CardNotFoundView();
                card.SetValue(CardNotFoundView.MessageProperty, "No tienes despachos asociados a este producto");

                // Sourcing the binding from the page reads the page's BindingContext, not the
                // card's own.
                var trigger = new DataTrigger(typeof(CardNotFoundView))
                {
                    Binding = new Binding("BindingContext.IsDeliveryType", source: this),
                    Value = "False"
                };
                // While the bound value matches "False", this message replaces the default;
                // otherwise the earlier message applies.
                trigger.Setters.Add(new Setter
                {
                    Property = CardNotFoundView.MessageProperty,
                    Value = "No tienes agendas asociadas a este producto"
                });
                card.Triggers.Add(trigger);

                return card;
            });
        }
    }
}
