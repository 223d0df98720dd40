// Stand-in for the device's screen and touch: plays the page lifecycle as the Android platform does, shows the
// app's dialogs, prints the visible page as text and carries out the user's commands on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using FFImageLoading.Svg.Forms;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PelsaTo.Headless
{
    sealed class Screen
    {
        sealed class Item
        {
            public Element Element;
            public string Text, Display, Name;
            public int Indent;
            public bool Bullet, Field;
        }

        sealed class Dialog
        {
            public string Title, Message, Placeholder, Text;
            public bool Prompt;
            public Action Cancel;
            public readonly List<(string Text, Action Act)> Buttons = new List<(string, Action)>();
        }

        readonly List<Dialog> _dialogs = new List<Dialog>();
        List<Page> _appeared = new List<Page>();

        public Screen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (_, a) =>
            {
                var d = new Dialog { Title = a.Title, Message = a.Message, Cancel = () => a.SetResult(false) };
                if (a.Accept != null)
                    d.Buttons.Add((a.Accept, () => a.SetResult(true)));
                if (a.Cancel != null)
                    d.Buttons.Add((a.Cancel, () => a.SetResult(false)));
                _dialogs.Add(d);
            });
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (_, a) =>
            {
                var d = new Dialog { Title = a.Title, Cancel = () => a.SetResult(null) };
                foreach (var b in new[] { a.Destruction }.Concat(a.Buttons ?? new string[0]).Append(a.Cancel).Where(b => b != null))
                    d.Buttons.Add((b, () => a.SetResult(b)));
                _dialogs.Add(d);
            });
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (_, a) =>
            {
                var d = new Dialog { Title = a.Title, Message = a.Message, Placeholder = a.Placeholder, Text = a.InitialValue, Prompt = true, Cancel = () => a.SetResult(null) };
                d.Buttons.Add((a.Accept, () => a.SetResult(d.Text)));
                d.Buttons.Add((a.Cancel, () => a.SetResult(null)));
                _dialogs.Add(d);
            });
        }

        static IReadOnlyList<Page> Popups => PopupNavigation.Instance.PopupStack.Cast<Page>().ToList();

        /// <summary>The modal on top, else the main page.</summary>
        static Page Root()
        {
            var main = Application.Current?.MainPage;
            return main?.Navigation.ModalStack.LastOrDefault() ?? main;
        }

        static Page Inner(Page page) => page switch
        {
            FlyoutPage f => f.IsPresented ? f.Flyout : f.Detail,
            NavigationPage n => n.CurrentPage,
            MultiPage<Page> m => m.CurrentPage,
            _ => null,
        };

        /// <summary>The pages shown, outermost first; the last one is the page the user sees.</summary>
        static List<Page> Visible()
        {
            var chain = new List<Page>();
            for (var page = Popups.LastOrDefault() ?? Root(); page != null; page = Inner(page))
                chain.Add(page);
            return chain;
        }

        static void Attached(Page page, List<Page> pages)
        {
            if (page == null)
                return;
            pages.Add(page);
            if (page is FlyoutPage f)
            {
                Attached(f.Flyout, pages);
                Attached(f.Detail, pages);
            }
            else
                Attached(Inner(page), pages);
        }

        /// <summary>
        /// After every turn of the main loop: pages that left the screen get SendDisappearing (innermost first), pages
        /// that came on it get SendAppearing (outermost first). As on Android, both sides of a flyout page are on the
        /// screen, a modal hides what is under it and a popup does not.
        /// </summary>
        public void UpdateLifecycle()
        {
            for (var turn = 0; turn < 10; turn++)
            {
                var now = new List<Page>();
                Attached(Root(), now);
                foreach (var popup in Popups)
                    Attached(popup, now);
                if (now.SequenceEqual(_appeared))
                    return;
                var old = _appeared;
                _appeared = now;
                foreach (var page in Enumerable.Reverse(old).Where(p => !now.Contains(p)))
                    page.SendDisappearing();
                foreach (var page in now.Where(p => !old.Contains(p)))
                {
                    page.IsPlatformEnabled = true;
                    page.SendAppearing();
                }
            }
        }

        public void Print()
        {
            var text = new StringBuilder();
            var chain = Visible();
            var page = chain.LastOrDefault();
            text.AppendLine(page == null ? "== (no page)" : $"== {page.GetType().Name} \"{page.Title}\"");
            var dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                text.AppendLine($"!! {dialog.Title}");
                foreach (var line in (dialog.Message ?? "").Split('\n').Where(l => l.Trim().Length > 0))
                    text.AppendLine("  " + line.Trim());
                if (dialog.Prompt)
                    text.AppendLine($"  {dialog.Placeholder}: {dialog.Text}_");
                foreach (var button in dialog.Buttons)
                    text.AppendLine($"  [{button.Text}]");
            }
            else if (page != null)
            {
                var tabs = chain.OfType<TabbedPage>().LastOrDefault();
                if (tabs != null)
                    text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(c => c == tabs.CurrentPage ? $"[{c.Title}]" : c.Title)));
                foreach (var item in Items(chain))
                {
                    var indent = new string(' ', item.Indent * 2);
                    var lines = item.Display.Split('\n');
                    text.AppendLine((item.Bullet ? indent.Substring(2) + "- " : indent) + lines[0].TrimEnd());
                    foreach (var line in lines.Skip(1))
                        text.AppendLine(indent + line.TrimEnd());
                }
            }
            text.AppendLine(".");
            Console.Write(text);
        }

        static List<Item> Items(List<Page> chain)
        {
            var items = new List<Item>();
            foreach (var page in chain)
                if (NavigationPage.GetHasNavigationBar(page) && NavigationPage.GetTitleView(page) is View title)
                    Walk(title, 1, items);
            Walk(chain.Last(), 1, items);
            return items;
        }

        static void Walk(Element element, int indent, List<Item> items)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
                    text = Transform(text, label.TextTransform);
                    if (!string.IsNullOrWhiteSpace(text))
                        items.Add(new Item { Element = label, Text = text, Display = FindTap(label).Tap != null ? text + " *" : text, Indent = indent });
                    return;
                case Button button:
                    var caption = Transform(button.Text, button.TextTransform);
                    if (!string.IsNullOrWhiteSpace(caption))
                        items.Add(new Item { Element = button, Text = caption, Display = $"[{caption}]", Indent = indent });
                    return;
                case Entry entry:
                    Field(items, entry, entry.Placeholder, entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text, indent);
                    return;
                case InputView input:
                    Field(items, input, input.Placeholder, input.Text, indent);
                    return;
                case Picker picker:
                    Field(items, picker, picker.Title, picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "", indent);
                    return;
                case DatePicker date:
                    Field(items, date, "", date.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), indent);
                    return;
                case Switch toggle:
                    items.Add(new Item { Element = toggle, Text = "", Display = toggle.IsToggled ? "(x)" : "( )", Indent = indent });
                    return;
                case CheckBox check:
                    items.Add(new Item { Element = check, Text = "", Display = check.IsChecked ? "(x)" : "( )", Indent = indent });
                    return;
                case ImageButton icon when ImageId(icon.Source) is string id:
                    items.Add(new Item { Element = icon, Text = id, Display = $"[{id}] *", Indent = indent });
                    return;
                case Image image when TapOf(image) != null && ImageId(image.Source) is string id:
                    items.Add(new Item { Element = image, Text = id, Display = $"[{id}] *", Indent = indent });
                    return;
                case ListView list:
                    var cells = list.TemplatedItems;
                    var parts = (IListViewController)list;
                    if (parts.HeaderElement != null)
                        Walk(parts.HeaderElement, indent, items);
                    for (var i = 0; i < cells.Count; i++)
                        WalkItem(cells[i], indent + 1, items);
                    if (parts.FooterElement != null)
                        Walk(parts.FooterElement, indent, items);
                    return;
                case Xamarin.Forms.GoogleMaps.Map map:
                    items.Add(new Item { Element = map, Text = "", Display = "map" + (map.VisibleRegion == null ? "" : " " + Geo(map.VisibleRegion.Center)), Indent = indent });
                    foreach (var pin in map.Pins)
                        items.Add(new Item { Element = map, Text = "", Display = $"pin {pin.Label} {Geo(pin.Position)}", Indent = indent + 1 });
                    return;
                case RadioButton radio:
                    items.Add(new Item { Element = radio, Text = "", Display = radio.IsChecked ? "(x)" : "( )", Indent = indent });
                    if (radio.Content is View content)
                        Walk(content, indent + 1, items);
                    return;
                case ItemsView itemsView:
                    var views = ItemViews(itemsView);
                    if (itemsView is StructuredItemsView structured && Part(itemsView, structured.Header) is View header)
                        Walk(header, indent, items);
                    foreach (var view in views)
                        WalkItem(view, indent + 1, items);
                    if (views.Count == 0 && Part(itemsView, itemsView.EmptyView) is View empty)
                        Walk(empty, indent, items);
                    return;
            }
            var listed = element is Layout && BindableLayout.GetItemsSource(element) != null;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                if (listed)
                    WalkItem(child, indent + 1, items);
                else
                    Walk(child, indent, items);
        }

        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ItemsView, Dictionary<object, View>> ItemViewsOf =
            new System.Runtime.CompilerServices.ConditionalWeakTable<ItemsView, Dictionary<object, View>>();

        /// <summary>The views of a collection's items, built through its item template once per item as the platform does.</summary>
        static List<View> ItemViews(ItemsView list)
        {
            var built = ItemViewsOf.GetOrCreateValue(list);
            var views = new List<View>();
            foreach (var item in list.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (!built.TryGetValue(item, out var view) && list.ItemTemplate?.CreateContent(item, list) is View made)
                {
                    built[item] = view = made;
                    view.BindingContext = item;
                    list.AddLogicalChild(view);
                }
                if (view != null)
                    views.Add(view);
            }
            return views;
        }

        /// <summary>A view the collection shows beside its items (its header, or its empty view), in it as the platform puts it.</summary>
        static View Part(ItemsView list, object part)
        {
            if (part is View view && view.Parent != list)
                list.AddLogicalChild(view);
            return part as View;
        }

        static string Geo(Xamarin.Forms.GoogleMaps.Position p) => FormattableString.Invariant($"({p.Latitude}, {p.Longitude})");

        static void WalkItem(Element element, int indent, List<Item> items)
        {
            var first = items.Count;
            if (element is ViewCell cell)
                Walk(cell.View, indent, items);
            else if (element is TextCell textCell)
            {
                foreach (var text in new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrWhiteSpace(t)))
                    items.Add(new Item { Element = textCell, Text = text, Display = text, Indent = indent });
            }
            else
                Walk(element, indent, items);
            if (items.Count > first)
                items[first].Bullet = true;
        }

        static void Field(List<Item> items, Element element, string name, string text, int indent) =>
            items.Add(new Item { Element = element, Name = name ?? "", Text = "", Display = $"{name}: {text}_", Indent = indent, Field = true });

        static string Transform(string text, TextTransform transform) => transform switch
        {
            TextTransform.Uppercase => text?.ToUpperInvariant(),
            TextTransform.Lowercase => text?.ToLowerInvariant(),
            _ => text,
        };

        /// <summary>The name an icon is shown by: its embedded resource's last segment, or its file name.</summary>
        static string ImageId(ImageSource source)
        {
            var name = source is SvgImageSource svg ? svg.Resource : (source as FileImageSource)?.File;
            if (string.IsNullOrEmpty(name))
                return null;
            name = name.Substring(0, name.LastIndexOf('.') > 0 ? name.LastIndexOf('.') : name.Length);
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        static TapGestureRecognizer TapOf(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        /// <summary>
        /// The tap a touch on the element reaches: its own, else a text-less sibling's (an icon beside the text, or an
        /// empty frame laid over it), else the nearest one up its parents, stopping at the page or at a list cell.
        /// </summary>
        static (View View, TapGestureRecognizer Tap) FindTap(Element element)
        {
            for (var e = element; e != null && !(e is Page) && !(e is Cell); e = e.Parent)
            {
                if (e is View view && TapOf(view) is TapGestureRecognizer tap)
                    return (view, tap);
                if (e == element && e.Parent is Layout<View> layout)
                    foreach (var sibling in layout.Children)
                        if (sibling != e && sibling.IsVisible && (sibling is Layout ? Over(sibling, e) : !(sibling is Label || sibling is Button)) && TapOf(sibling) is TapGestureRecognizer near)
                            return (sibling, near);
            }
            return default;
        }

        /// <summary>The check box or switch beside the element: in the nearest layout up its parents that holds one.</summary>
        static View FindToggle(Element element)
        {
            for (var e = element; e != null && !(e is Page) && !(e is Cell); e = e.Parent)
                if (e.Parent is Layout<View> layout && layout.Children.FirstOrDefault(c => c.IsVisible && c.IsEnabled && (c is CheckBox || c is Switch)) is View toggle)
                    return toggle;
            return null;
        }

        /// <summary>An empty layout (a transparent frame) laid over the element's cell of a grid.</summary>
        static bool Over(View overlay, Element element) =>
            element.Parent is Grid && element is View view && !((IElementController)overlay).LogicalChildren.Any()
            && Grid.GetRow(overlay) <= Grid.GetRow(view) && Grid.GetRow(view) < Grid.GetRow(overlay) + Grid.GetRowSpan(overlay)
            && Grid.GetColumn(overlay) <= Grid.GetColumn(view) && Grid.GetColumn(view) < Grid.GetColumn(overlay) + Grid.GetColumnSpan(overlay);

        /// <summary>The index of the first text equal to the wanted one, else of the first that contains it (ignoring case).</summary>
        static int Find(IEnumerable<string> texts, string wanted)
        {
            var list = texts.Select(t => t?.Trim()).ToList();
            wanted = wanted.Trim();
            if (wanted.Length == 0)
                return -1;
            var index = list.FindIndex(t => string.Equals(t, wanted, StringComparison.OrdinalIgnoreCase));
            return index >= 0 ? index : list.FindIndex(t => t != null && t.Contains(wanted, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Carries out one command line; says what went wrong, if anything, before the screen is printed.</summary>
        public void Execute(string line)
        {
            var space = line.IndexOf(' ');
            var command = space < 0 ? line.Trim() : line.Substring(0, space);
            var argument = space < 0 ? "" : line.Substring(space + 1);
            var error = command switch
            {
                "screen" => null,
                "tap" => Tap(argument),
                "type" => Type(argument, false),
                "pick" => Type(argument, true),
                "tab" => Tab(argument),
                "menu" => Menu(),
                "back" => Back(),
                "go" => Go(argument),
                _ => $"unknown command: {command}",
            };
            if (error != null)
                Console.WriteLine("! " + error);
        }

        string Tap(string wanted)
        {
            var dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                var button = Find(dialog.Buttons.Select(b => b.Text), wanted);
                if (button < 0)
                    return $"not found: {wanted}";
                _dialogs.Remove(dialog);
                dialog.Buttons[button].Act();
                return null;
            }
            var items = Items(Visible()).Where(i => !i.Field).ToList();
            var found = Find(items.Select(i => i.Text), wanted);
            if (found < 0)
                return $"not found: {wanted}";
            var item = items[found];
            if (item.Element is Button b2)
            {
                b2.SendClicked();
                return null;
            }
            if (item.Element is ImageButton icon)
            {
                icon.SendClicked();
                return null;
            }
            var (view, tap) = FindTap(item.Element);
            if (tap != null)
            {
                tap.SendTapped(view);
                return null;
            }
            for (var e = item.Element; e != null && !(e is Page); e = e.Parent)
                if (e is Cell cell && cell.Parent is ListView list)
                {
                    list.NotifyRowTapped(list.TemplatedItems.IndexOf(cell), cell);
                    return null;
                }
                else if (e.Parent is SelectableItemsView selectable && selectable.SelectionMode != SelectionMode.None)
                {
                    selectable.SelectedItem = e.BindingContext;
                    return null;
                }
            switch (FindToggle(item.Element))
            {
                case CheckBox box:
                    box.IsChecked = !box.IsChecked;
                    return null;
                case Switch toggle:
                    toggle.IsToggled = !toggle.IsToggled;
                    return null;
            }
            return $"nothing happens on: {wanted}";
        }

        string Type(string argument, bool pick)
        {
            var equals = argument.IndexOf('=');
            if (equals < 0)
                return "expected <field>=<value>";
            var name = argument.Substring(0, equals);
            var value = argument.Substring(equals + 1).Trim();
            var dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                if (!dialog.Prompt || pick)
                    return "a dialog is open";
                dialog.Text = value;
                return null;
            }
            var items = Items(Visible());
            var fields = items.Select((item, i) => (item, label: i > 0 && !items[i - 1].Field && !(items[i - 1].Element is Button) ? items[i - 1].Text : null))
                .Where(f => f.item.Field && pick == (f.item.Element is Picker || f.item.Element is DatePicker))
                .SelectMany(f => new[] { (f.item, text: f.item.Name), (f.item, text: f.label) }).ToList();
            var found = Find(fields.Select(f => f.text), name);
            if (found < 0)
                return $"no field: {name}";
            var field = fields[found].item;
            var element = (VisualElement)field.Element;
            var option = element is Picker picker ? Find(picker.Items, value) : 0;
            var day = DateTime.MinValue;
            if (option < 0)
                return $"no option: {value}";
            if (element is DatePicker && !DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
                return "expected a date yyyy-MM-dd";
            Focus(element, true);
            if (element is InputView input)
                input.Text = value;
            else if (element is Picker list)
                list.SelectedIndex = option;
            else
                ((DatePicker)element).Date = day;
            Focus(element, false);
            return null;
        }

        /// <summary>Gives or takes the focus as the platform does when the user enters or leaves a field.</summary>
        static void Focus(VisualElement element, bool focused) =>
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);

        string Tab(string title)
        {
            var tabs = Visible().OfType<TabbedPage>().LastOrDefault();
            if (tabs == null)
                return "no tabs here";
            var index = Find(tabs.Children.Select(c => c.Title), title);
            if (index < 0)
                return $"no tab: {title}";
            tabs.CurrentPage = tabs.Children[index];
            return null;
        }

        string Menu()
        {
            var flyout = Visible().OfType<FlyoutPage>().LastOrDefault();
            if (flyout == null)
                return "no menu here";
            flyout.IsPresented = true;
            return null;
        }

        /// <summary>Navigates to a route as the app's own code does (for a page the menu hides on this platform).</summary>
        static string Go(string uri)
        {
            PrismApplicationBase.Current.Container.Resolve<INavigationService>().NavigateAsync(uri);
            return null;
        }

        /// <summary>The hardware back button: closes the dialog, the menu or the top popup, else goes back a page.</summary>
        string Back()
        {
            var dialog = _dialogs.LastOrDefault();
            if (dialog != null)
            {
                _dialogs.Remove(dialog);
                dialog.Cancel();
                return null;
            }
            var menu = Visible().OfType<FlyoutPage>().FirstOrDefault(f => f.IsPresented);
            if (menu != null)
            {
                menu.IsPresented = false;
                return null;
            }
            var popup = Popups.LastOrDefault();
            if (popup != null)
            {
                if (!popup.SendBackButtonPressed())
                    PopupNavigation.Instance.PopAsync();
                return null;
            }
            Root()?.SendBackButtonPressed();
            return null;
        }
    }
}
