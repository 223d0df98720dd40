using LibraryShared.Classes.Components.Loading;
using LibraryShared.Views.Popups;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace PelsaTo.Classes.Component
{
    /// <summary>
    /// Shows the loading indicator while at least one handle returned by Show is open. Hide (or
    /// Dispose) closes it at once, whatever handles remain.
    /// </summary>
    public class LoadingComponent : ILoadingComponent
    {
        private readonly IPopupNavigation _popupNavigation = PopupNavigation.Instance;
        private Page _indicator;
        private int _openHandles;
        // Pushes and removals run one after another, so a quick Show/Hide never removes a page
        // that is not on screen yet.
        private Task _pending = Task.CompletedTask;

        /// <summary>
        /// Uses the given page as a modal indicator, or the LoadingPage popup when none is given.
        /// </summary>
        public void Init(ContentPage loadingIndicatorPage = null)
        {
            Hide();
            _indicator = loadingIndicatorPage;
        }

        public IDisposable Show()
        {
            if (_openHandles++ == 0)
            {
                var indicator = _indicator = _indicator ?? new LoadingPage();
                Enqueue(() => indicator is PopupPage popup
                    ? _popupNavigation.PushAsync(popup)
                    : Application.Current.MainPage.Navigation.PushModalAsync(indicator));
            }
            return new Handle(this);
        }

        public void Hide()
        {
            if (_openHandles == 0)
                return;

            _openHandles = 0;
            var indicator = _indicator;
            Enqueue(() => indicator is PopupPage popup
                ? _popupNavigation.RemovePageAsync(popup)
                : Application.Current.MainPage.Navigation.PopModalAsync());
        }

        public void Dispose() => Hide();

        private void Release()
        {
            if (_openHandles == 1)
                Hide();
            else if (_openHandles > 1)
                _openHandles--;
        }

        private void Enqueue(Func<Task> operation) => _pending = Run(_pending, operation);

        private static async Task Run(Task previous, Func<Task> operation)
        {
            // A failed step must not block the ones after it.
            try { await previous; } catch (Exception) { }
            await operation();
        }

        private sealed class Handle : IDisposable
        {
            private LoadingComponent _owner;

            public Handle(LoadingComponent owner) => _owner = owner;

            // A second Dispose of the same handle does nothing.
            public void Dispose()
            {
                _owner?.Release();
                _owner = null;
            }
        }
    }
}
