// Stand-in for Prism.Forms 7.2 (with Prism.Plugin.Popups): navigation contracts, parameters and the lifecycle
// interfaces the view models implement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public enum NavigationMode
    {
        Back,
        New,
    }

    public interface INavigationService
    {
        /// <summary>"/A/B" replaces the main page; "A/B" goes on from this service's page. Segments may carry a query
        /// (selectedTab=Name picks a tab of a TabbedPage segment).</summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null);
    }

    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }

    sealed class NavigationResult : INavigationResult
    {
        public NavigationResult(bool success, Exception exception)
        {
            Success = success;
            Exception = exception;
        }

        public bool Success { get; }

        public Exception Exception { get; }
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        T GetValue<T>(string key);

        bool TryGetValue<T>(string key, out T value);
    }

    /// <summary>Keys are ordinal and may repeat (the first wins on read). The navigation mode is kept apart from the
    /// keys, so parameters handed on to another navigation carry no trace of it.</summary>
    public class NavigationParameters : INavigationParameters
    {
        readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        internal NavigationMode Mode { get; } = NavigationMode.New;

        public NavigationParameters()
        {
        }

        internal NavigationParameters(INavigationParameters source, NavigationMode mode)
        {
            if (source != null)
                _entries.AddRange(source);
            Mode = mode;
        }

        public void Add(string key, object value) => _entries.Add(new KeyValuePair<string, object>(key, value));

        public bool ContainsKey(string key) => _entries.Exists(e => e.Key == key);

        public T GetValue<T>(string key) => TryGetValue(key, out T value) ? value : default;

        public bool TryGetValue<T>(string key, out T value)
        {
            foreach (var entry in _entries)
                if (entry.Key == key)
                    return TryConvert(entry.Value, out value);
            value = default;
            return false;
        }

        static bool TryConvert<T>(object raw, out T value)
        {
            value = default;
            var target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (raw == null)
                return !typeof(T).IsValueType || target != typeof(T);
            if (raw is T same)
            {
                value = same;
                return true;
            }
            try
            {
                if (target.IsEnum)
                    value = (T)(raw is string name ? Enum.Parse(target, name) : Enum.ToObject(target, raw));
                else if (raw is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                    value = (T)Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
                else
                    return false;
                return true;
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
            {
                return false;
            }
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _entries.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public static class NavigationParametersExtensions
    {
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters) =>
            (parameters as NavigationParameters)?.Mode ?? NavigationMode.New;
    }

    public static class PopupNavigationExtensions
    {
        /// <summary>Closes the popups opened through navigation (top first, each destroyed) and hands the parameters to
        /// the page beneath as a back navigation.</summary>
        public static Task<INavigationResult> ClearPopupStackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool animated = true) =>
            PageNavigationService.ClearPopupStackAsync(parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface IConfirmNavigation
    {
        bool CanNavigate(INavigationParameters parameters);
    }

    public interface IDestructible
    {
        void Destroy();
    }
}

namespace Prism.Navigation.TabbedPages
{
    public static class TabbedPageNavigationExtensions
    {
        /// <summary>Selects the tab (of the TabbedPage above this service's page) whose page, or whose NavigationPage's
        /// page, is registered under <paramref name="name"/>.</summary>
        public static Task<INavigationResult> SelectTabAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null) =>
            ((PageNavigationService)navigationService).SelectTabAsync(name, parameters);
    }
}

namespace Prism.AppModel
{
    public interface IPageLifecycleAware
    {
        void OnAppearing();

        void OnDisappearing();
    }

    public interface IApplicationLifecycleAware
    {
        void OnResume();

        void OnSleep();
    }
}
