// Stand-in for Rg.Plugins.Popup: the popup stack. A pushed popup gets the application's main page as its Parent (the
// app reads it, and resources and bindings flow from it) and stays on the stack, above any modal page, until popped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        /// <summary>Raised after a popup left the stack, whoever removed it.</summary>
        event EventHandler<PopupNavigationEventArgs> Popped;

        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Events
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page) => Page = page;

        public PopupPage Page { get; }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();
    }

    sealed class PopupStackNavigation : IPopupNavigation
    {
        readonly List<PopupPage> _stack = new List<PopupPage>();

        public event EventHandler<PopupNavigationEventArgs> Popped;

        public IReadOnlyList<PopupPage> PopupStack => _stack.ToList();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (_stack.Contains(page))
                throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
            page.Parent = Application.Current?.MainPage;
            _stack.Add(page);
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (_stack.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(_stack[_stack.Count - 1], animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (_stack.Count > 0)
                await PopAsync(animate);
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (!_stack.Remove(page))
                throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            Popped?.Invoke(this, new PopupNavigationEventArgs(page));
            return Task.CompletedTask;
        }
    }
}
