using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LibraryShared.Cement.Classes.Behaviors
{
    /// <summary>
    /// Runs Command with CommandParameter when the view loses focus. It takes the view's binding
    /// context, so the command can be bound to the view model.
    /// </summary>
    public class UnfocusedCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(UnfocusedCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(UnfocusedCommandBehavior));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement view)
        {
            base.OnAttachedTo(view);
            BindingContext = view.BindingContext;
            view.BindingContextChanged += HandleBindingContextChanged;
            view.Unfocused += HandleUnfocused;
        }

        protected override void OnDetachingFrom(VisualElement view)
        {
            view.BindingContextChanged -= HandleBindingContextChanged;
            view.Unfocused -= HandleUnfocused;
            base.OnDetachingFrom(view);
        }

        private void HandleBindingContextChanged(object sender, EventArgs e) => BindingContext = ((BindableObject)sender).BindingContext;

        private void HandleUnfocused(object sender, FocusEventArgs e)
        {
            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);
        }
    }
}
