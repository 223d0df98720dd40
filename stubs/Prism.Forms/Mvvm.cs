// Stand-in for Prism.Forms 7.2: BindableBase (with the 7.2 OnPropertyChanged(string)) and the view model locator,
// which pairs a view with the view model registered for it, else with the one its name implies (.Views. ->
// .ViewModels., suffix ViewModel, or Model after a name ending in View), built through the container.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            onChanged?.Invoke();
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args) => PropertyChanged?.Invoke(this, args);
    }

    public static class ViewModelLocator
    {
        public static readonly BindableProperty AutowireViewModelProperty = BindableProperty.CreateAttached(
            "AutowireViewModel", typeof(bool?), typeof(ViewModelLocator), null, propertyChanged: OnAutowireViewModelChanged);

        public static bool? GetAutowireViewModel(BindableObject bindable) => (bool?)bindable.GetValue(AutowireViewModelProperty);

        public static void SetAutowireViewModel(BindableObject bindable, bool? value) => bindable.SetValue(AutowireViewModelProperty, value);

        static void OnAutowireViewModelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if ((bool?)newValue == true)
                ViewModelLocationProvider.AutoWireViewModelChanged(bindable, (view, viewModel) => ((BindableObject)view).BindingContext = viewModel);
        }
    }

    public static class ViewModelLocationProvider
    {
        static readonly Dictionary<string, Type> _viewModels = new Dictionary<string, Type>();
        static Func<object, Type, object> _factory = (view, type) => Activator.CreateInstance(type);

        public static void Register<TView, TViewModel>() => Register(typeof(TView).ToString(), typeof(TViewModel));

        internal static void Register(string viewTypeName, Type viewModelType) => _viewModels[viewTypeName] = viewModelType;

        internal static void SetDefaultViewModelFactory(Func<object, Type, object> factory) => _factory = factory;

        /// <summary>Sets the view's view model; a view with no view model, registered or by name, is left alone.</summary>
        internal static void AutoWireViewModelChanged(object view, Action<object, object> setDataContext)
        {
            var type = view.GetType();
            if (!_viewModels.TryGetValue(type.ToString(), out var viewModelType))
            {
                var name = type.FullName.Replace(".Views.", ".ViewModels.");
                viewModelType = Type.GetType($"{name}{(name.EndsWith("View") ? "Model" : "ViewModel")}, {type.Assembly.FullName}");
            }
            if (viewModelType != null)
                setDataContext(view, _factory(view, viewModelType));
        }
    }
}
