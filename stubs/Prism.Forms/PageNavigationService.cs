// Stand-in for Prism.Forms 7.2 (with Prism.Plugin.Popups): the navigation service bound to one page. It builds the
// pages of a URI through the container, places them (main page, MasterDetailPage detail, NavigationPage, selected tab,
// modal stack, popup stack) and runs the lifecycle: CanNavigate, Initialize, the move, OnNavigatedFrom, OnNavigatedTo,
// Destroy. Pops it did not make itself (hardware back) get the same back lifecycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Common;
using Prism.Mvvm;
using Prism.Unity;
using Rg.Plugins.Popup.Events;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Unity;
using Xamarin.Forms;

namespace Prism.Navigation
{
    static class PageNavigationRegistry
    {
        static readonly Dictionary<string, Type> _pages = new Dictionary<string, Type>();

        /// <summary>The first registration of a name stands (the container keeps the last one for creation).</summary>
        public static void Register(string name, Type view)
        {
            if (!_pages.ContainsKey(name))
                _pages[name] = view;
        }

        public static Type GetPageType(string name) => name != null && _pages.TryGetValue(name, out var type) ? type : null;
    }

    sealed class PageNavigationService : INavigationService
    {
        static readonly ConditionalWeakTable<Page, PageNavigationService> _services = new ConditionalWeakTable<Page, PageNavigationService>();
        static readonly ConditionalWeakTable<Page, object> _prepared = new ConditionalWeakTable<Page, object>();
        /// <summary>Pages being popped by this service, whose pop events are not a system back.</summary>
        static readonly HashSet<Page> _ownPops = new HashSet<Page>();
        /// <summary>Popups opened through navigation.</summary>
        static readonly HashSet<PopupPage> _popups = new HashSet<PopupPage>();

        readonly IUnityContainer _container;

        public PageNavigationService(IUnityContainer container, Page page)
        {
            _container = container;
            Page = page;
        }

        /// <summary>The page this service navigates from; null for the application-level service.</summary>
        public Page Page { get; }

        public static PageNavigationService For(Page page) =>
            _services.GetValue(page, p => new PageNavigationService(PrismApplicationBase.Current.Container.GetContainer(), p));

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true) =>
            Run(() => Navigate(name, parameters, useModalNavigation, animated));

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true) =>
            Run(() => GoBack(parameters, useModalNavigation, animated));

        public Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null) =>
            Run(() => GoBackToRoot(parameters));

        public Task<INavigationResult> SelectTabAsync(string name, INavigationParameters parameters) =>
            Run(() => Task.FromResult(SelectTab(name, parameters)));

        public static Task<INavigationResult> ClearPopupStackAsync(INavigationParameters parameters) =>
            Run(async () =>
            {
                var back = new NavigationParameters(parameters, NavigationMode.Back);
                var closed = await ClosePopups();
                closed.ForEach(Destroy);
                if (closed.Count > 0)
                    NavigatedToChain(Beneath(), back);
                return true;
            });

        static async Task<INavigationResult> Run(Func<Task<bool>> navigation)
        {
            try
            {
                return new NavigationResult(await navigation(), null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"Prism navigation failed: {e}");
                return new NavigationResult(false, e);
            }
        }

        async Task<bool> Navigate(string uri, INavigationParameters given, bool? useModal, bool animated)
        {
            var app = Application.Current;
            var segments = uri.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Segment.Parse).ToList();
            var parameters = new NavigationParameters(given, NavigationMode.New);
            foreach (var query in segments.SelectMany(s => s.Query))
                parameters.Add(query.Key, query.Value);
            var from = Page ?? (app.MainPage == null ? null : PageUtilities.GetCurrentPage(app.MainPage));
            if (!CanNavigate(from, parameters))
                return false;

            var created = new List<Page>();
            var first = await Build(segments, created);
            foreach (var page in created)
                PageUtilities.Invoke<IInitialize>(page, p => p.Initialize(parameters));

            if (uri.StartsWith("/") || Page == null)
            {
                var old = app.MainPage;
                var oldModals = old?.Navigation.ModalStack.ToList() ?? new List<Page>();
                var closed = await ClosePopups();
                foreach (var modal in Enumerable.Reverse(oldModals))
                {
                    _ownPops.Add(modal);
                    await old.Navigation.PopModalAsync(false);
                }
                app.MainPage = first;
                Navigated(from, created, parameters);
                closed.ForEach(Destroy);
                foreach (var page in oldModals.Prepend(old).Where(p => p != null))
                    Destroy(page);
            }
            else if (first is PopupPage popup)
            {
                _popups.Add(popup);
                await PopupNavigation.Instance.PushAsync(popup, animated);
                Navigated(from, created, parameters);
            }
            else
            {
                var closed = await ClosePopups();
                var origin = Page is PopupPage ? PageUtilities.GetCurrentPage(app.MainPage) : Page;
                if (useModal ?? !(origin.Parent is NavigationPage))
                    await app.MainPage.Navigation.PushModalAsync(first, animated);
                else
                    await ((NavigationPage)origin.Parent).PushAsync(first, animated);
                Navigated(from, created, parameters);
                closed.ForEach(Destroy);
            }
            return true;
        }

        /// <summary>Creates the pages of the segments, each one placed into the one before it.</summary>
        async Task<Page> Build(List<Segment> segments, List<Page> created)
        {
            Page first = null, last = null;
            foreach (var segment in segments)
            {
                if (PageNavigationRegistry.GetPageType(segment.Name) == null)
                    throw new InvalidOperationException($"No Page has been registered with the name '{segment.Name}'.");
                var page = (Page)_container.Resolve(typeof(object), segment.Name);
                Prepare(page);
                created.Add(page);
                if (page is TabbedPage tabs)
                {
                    foreach (var child in tabs.Children)
                        created.AddRange(new[] { child, (child as NavigationPage)?.CurrentPage }.Where(p => p != null));
                    var selected = FindTab(tabs, segment.Query.FirstOrDefault(q => q.Key == "selectedTab").Value);
                    if (selected != null)
                        tabs.CurrentPage = selected;
                }
                switch (last)
                {
                    case null:
                        first = page;
                        break;
                    case FlyoutPage master:
                        master.Detail = page;
                        master.IsPresented = false;
                        break;
                    case NavigationPage navigation:
                        // The container builds a NavigationPage through its (Page root) constructor, with a blank
                        // root; the segment's page replaces whatever the new NavigationPage holds.
                        var blank = navigation.Navigation.NavigationStack.ToList();
                        await navigation.PushAsync(page, false);
                        blank.ForEach(navigation.Navigation.RemovePage);
                        break;
                    case TabbedPage tabbed when tabbed.CurrentPage is NavigationPage tab:
                        await tab.PushAsync(page, false);
                        break;
                    case Page previous when previous.Parent is NavigationPage navigation:
                        await navigation.PushAsync(page, false);
                        break;
                    default:
                        throw new NotSupportedException($"'{segment.Name}' cannot follow {last.GetType().Name} in a navigation URI.");
                }
                last = page;
            }
            return first;
        }

        /// <summary>OnNavigatedFrom on the page left, then OnNavigatedTo on the new pages that are shown (the tab roots of
        /// tabs not selected only had Initialize).</summary>
        static void Navigated(Page from, List<Page> created, INavigationParameters parameters)
        {
            PageUtilities.Invoke<INavigatedAware>(from, p => p.OnNavigatedFrom(parameters));
            foreach (var page in created.Where(p => !InUnselectedTab(p)))
                PageUtilities.Invoke<INavigatedAware>(page, p => p.OnNavigatedTo(parameters));
        }

        static bool InUnselectedTab(Element element)
        {
            for (; element?.Parent != null; element = element.Parent)
                if (element.Parent is TabbedPage tabs && tabs.CurrentPage != element)
                    return true;
            return false;
        }

        async Task<bool> GoBack(INavigationParameters given, bool? useModal, bool animated)
        {
            // As with the popup plug-in, going back from any page closes the navigation popup on top first.
            if (PopupNavigation.Instance.PopupStack.LastOrDefault(_popups.Contains) is PopupPage top && top != Page)
                return await For(top).GoBack(given, useModal, animated);
            var app = Application.Current;
            var parameters = new NavigationParameters(given, NavigationMode.Back);
            if (Page == null || !CanNavigate(Page, parameters))
                return false;
            Page popped, shown;
            if (Page is PopupPage popup && PopupNavigation.Instance.PopupStack.Contains(popup))
            {
                _ownPops.Add(popup);
                _popups.Remove(popup);
                await PopupNavigation.Instance.RemovePageAsync(popup, animated);
                (popped, shown) = (popup, Beneath());
            }
            else if (useModal != true && Page.Parent is NavigationPage navigation && navigation.Navigation.NavigationStack.Count > 1)
            {
                _ownPops.Add(navigation.CurrentPage);
                popped = await navigation.PopAsync(animated);
                shown = navigation.CurrentPage;
            }
            else
            {
                var root = Page;
                while (root.Parent is Page parent)
                    root = parent;
                if (!app.MainPage.Navigation.ModalStack.Contains(root))
                    return false;
                _ownPops.Add(root);
                popped = await app.MainPage.Navigation.PopModalAsync(animated);
                shown = Beneath();
            }
            PageUtilities.Invoke<INavigatedAware>(Page, p => p.OnNavigatedFrom(parameters));
            NavigatedToChain(shown, parameters);
            Destroy(popped);
            return true;
        }

        async Task<bool> GoBackToRoot(INavigationParameters given)
        {
            var parameters = new NavigationParameters(given, NavigationMode.Back);
            if (!(Page?.Parent is NavigationPage navigation) || !CanNavigate(Page, parameters))
                return false;
            var stack = navigation.Navigation.NavigationStack.ToList();
            var popped = stack.Skip(1).Reverse().ToList();
            _ownPops.UnionWith(popped);
            await navigation.PopToRootAsync(false);
            _ownPops.ExceptWith(popped);
            foreach (var page in popped)
            {
                PageUtilities.Invoke<INavigatedAware>(page, p => p.OnNavigatedFrom(parameters));
                Destroy(page);
            }
            NavigatedToChain(stack[0], parameters);
            return true;
        }

        bool SelectTab(string name, INavigationParameters given)
        {
            var parameters = new NavigationParameters(given, NavigationMode.New);
            if (!CanNavigate(Page, parameters))
                return false;
            var tabs = Page?.Parent as TabbedPage ?? Page?.Parent?.Parent as TabbedPage
                ?? throw new InvalidOperationException("No parent TabbedPage could be found.");
            var target = FindTab(tabs, name) ?? throw new InvalidOperationException($"No tab of {tabs.GetType().Name} is registered as '{name}'.");
            tabs.CurrentPage = target;
            PageUtilities.Invoke<INavigatedAware>(Page, p => p.OnNavigatedFrom(parameters));
            NavigatedToChain(target, parameters);
            return true;
        }

        /// <summary>The child of <paramref name="tabs"/> that is, or whose NavigationPage holds, the page registered as
        /// <paramref name="name"/>.</summary>
        static Page FindTab(TabbedPage tabs, string name)
        {
            var type = PageNavigationRegistry.GetPageType(name);
            return type == null ? null : tabs.Children.FirstOrDefault(c => c.GetType() == type
                || c is NavigationPage n && (n.CurrentPage?.GetType() == type || n.RootPage?.GetType() == type));
        }

        /// <summary>Autowires the view model (when the page has none) and hooks the page's appearing and the system pops,
        /// for the page and the pages it holds.</summary>
        public static void Prepare(Page page)
        {
            if (page == null || _prepared.TryGetValue(page, out _))
                return;
            _prepared.Add(page, null);
            switch (page)
            {
                case TabbedPage tabs:
                    foreach (var child in tabs.Children)
                        Prepare(child);
                    break;
                case NavigationPage navigation:
                    Prepare(navigation.CurrentPage);
                    navigation.Popped += OnSystemPopped;
                    break;
                case FlyoutPage master:
                    Prepare(master.Flyout);
                    Prepare(master.Detail);
                    break;
            }
            if (ViewModelLocator.GetAutowireViewModel(page) == null && page.BindingContext == null)
                ViewModelLocator.SetAutowireViewModel(page, true);
            page.Appearing += (s, e) => PageUtilities.Invoke<IPageLifecycleAware>(page, p => p.OnAppearing());
            page.Disappearing += (s, e) => PageUtilities.Invoke<IPageLifecycleAware>(page, p => p.OnDisappearing());
        }

        static bool CanNavigate(Page page, INavigationParameters parameters)
        {
            var can = true;
            PageUtilities.Invoke<IConfirmNavigation>(page, p => can &= p.CanNavigate(parameters));
            return can;
        }

        /// <summary>Closes the popups opened through navigation, top first (the caller destroys them); other popups
        /// (dialogs) are left to the code that opened them.</summary>
        static async Task<List<PopupPage>> ClosePopups()
        {
            var popups = PopupNavigation.Instance.PopupStack.Reverse().Where(_popups.Contains).ToList();
            foreach (var popup in popups)
            {
                _ownPops.Add(popup);
                _popups.Remove(popup);
                await PopupNavigation.Instance.RemovePageAsync(popup, false);
            }
            return popups;
        }

        /// <summary>The page on top: the top popup opened through navigation, else the current page of the main page or
        /// top modal.</summary>
        static Page Beneath() =>
            PopupNavigation.Instance.PopupStack.LastOrDefault(_popups.Contains) ?? PageUtilities.GetCurrentPage(Application.Current.MainPage);

        /// <summary>OnNavigatedTo on the page and on the current page of each container down from it.</summary>
        static void NavigatedToChain(Page page, INavigationParameters parameters)
        {
            for (; page != null; page = PageUtilities.Inner(page))
                PageUtilities.Invoke<INavigatedAware>(page, p => p.OnNavigatedTo(parameters));
        }

        static void Destroy(Page page)
        {
            switch (page)
            {
                case TabbedPage tabs:
                    tabs.Children.ToList().ForEach(Destroy);
                    break;
                case NavigationPage navigation:
                    navigation.Navigation.NavigationStack.Reverse().ToList().ForEach(Destroy);
                    break;
                case FlyoutPage master:
                    Destroy(master.Detail);
                    Destroy(master.Flyout);
                    break;
            }
            PageUtilities.Invoke<IDestructible>(page, p => p.Destroy());
        }

        static void SystemBack(Page popped, Page shown)
        {
            var parameters = new NavigationParameters(null, NavigationMode.Back);
            PageUtilities.Invoke<INavigatedAware>(PageUtilities.Leaf(popped), p => p.OnNavigatedFrom(parameters));
            NavigatedToChain(shown, parameters);
            Destroy(popped);
        }

        static void OnSystemPopped(object sender, NavigationEventArgs e)
        {
            if (!_ownPops.Remove(e.Page))
                SystemBack(e.Page, ((NavigationPage)sender).CurrentPage);
        }

        public static void OnSystemModalPopped(Page modal)
        {
            if (!_ownPops.Remove(modal) && _prepared.TryGetValue(modal, out _))
                SystemBack(modal, Beneath());
        }

        public static void OnSystemPopupPopped(object sender, PopupNavigationEventArgs e)
        {
            if (!_ownPops.Remove(e.Page) && _popups.Remove(e.Page))
                SystemBack(e.Page, Beneath());
        }

        sealed class Segment
        {
            public string Name;
            public List<KeyValuePair<string, string>> Query = new List<KeyValuePair<string, string>>();

            public static Segment Parse(string text)
            {
                var mark = text.IndexOf('?');
                var segment = new Segment { Name = mark < 0 ? text : text.Substring(0, mark) };
                if (mark >= 0)
                    foreach (var pair in text.Substring(mark + 1).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var equals = pair.IndexOf('=');
                        var key = equals < 0 ? pair : pair.Substring(0, equals);
                        var value = equals < 0 ? "" : pair.Substring(equals + 1);
                        segment.Query.Add(new KeyValuePair<string, string>(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value)));
                    }
                return segment;
            }
        }
    }
}
