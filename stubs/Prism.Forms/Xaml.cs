// Stand-in for Prism.Forms 7.2: the XAML side. {prism:NavigateTo 'Name'} gives a command that, when run, navigates
// from the page holding the target element, with the NavigationParameters given as CommandParameter (their Value
// bindings are evaluated against the target element's BindingContext).
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Navigation.Xaml")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]

namespace Prism.Xaml
{
    public abstract class Parameter : BindableObject
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(Parameter));

        public string Key { get; set; }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}

namespace Prism.Navigation.Xaml
{
    public class NavigationParameter : Prism.Xaml.Parameter
    {
    }

    public class NavigationParameters : List<NavigationParameter>
    {
    }

    [ContentProperty(nameof(Name))]
    public class NavigateToExtension : BindableObject, IMarkupExtension<ICommand>, ICommand
    {
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string), typeof(NavigateToExtension));

        Element _target;
        bool _navigating;

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        public event EventHandler CanExecuteChanged;

        public ICommand ProvideValue(IServiceProvider serviceProvider)
        {
            _target = (serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetObject as Element;
            return this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        public bool CanExecute(object parameter) => !_navigating;

        public async void Execute(object parameter)
        {
            var page = _target;
            while (page != null && !(page is Page))
                page = page.Parent;
            if (page == null)
                throw new InvalidOperationException($"NavigateTo '{Name}': the element is not on a page.");

            var parameters = parameter as INavigationParameters ?? new Prism.Navigation.NavigationParameters();
            if (parameter is NavigationParameters xamlParameters)
                foreach (var item in xamlParameters)
                {
                    item.BindingContext = _target.BindingContext;
                    parameters.Add(item.Key, item.Value);
                }

            SetNavigating(true);
            try
            {
                await PageNavigationService.For((Page)page).NavigateAsync(Name, parameters);
            }
            finally
            {
                SetNavigating(false);
            }
        }

        void SetNavigating(bool navigating)
        {
            _navigating = navigating;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
