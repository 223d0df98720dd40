/*
 * Builds in code the filter panel of an invoice query view: a project selector, two date-range
 * rows for emission and expiration dates, an invoice-number entry, and clear and search buttons.
 * LoadDataTemplate creates every control, places it in the rows and columns of nested Grids, and
 * binds it to the BindingContext of the element named "filterInvoices". FindByName and
 * FindResource both search the parentValues array in order. FindResource falls back to the
 * application resources. parentValues must therefore be assigned before LoadDataTemplate runs,
 * since both helpers iterate it during construction.
 */
using System;
using FFImageLoading.Svg.Forms;
using LibraryShared.Classes.Extensions;
using LibraryShared.Views.Partials.Entries;
using LibraryShared.Views.Partials.Selects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LibraryShared.Views.Views.Options.InvoicesQuery
{
    public partial class FilterInvoicesView : ContentView
    {
        private sealed partial class FilterTemplate
        {
            /// <summary>
            /// Chain of enclosing objects that name and resource lookups search, in array order. If
            /// it is still null when LoadDataTemplate runs, the first foreach in FindByName throws
            /// NullReferenceException.
            /// </summary>
            internal object[] parentValues;

            /// <summary>
            /// Returns a new, fully wired Grid on each call. Each call builds fresh controls and
            /// does not reuse any earlier tree. Any missing name or resource makes the whole call
            /// throw before anything is returned.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var filterGrid = new Grid();
                // Attaches an empty name scope of the grid's own. FindByName below never consults
                // it, because it looks only through parentValues.
                NameScope.SetNameScope(filterGrid, new NameScope());
                // This binds the context rather than copying it. The panel therefore follows later
                // changes to filterInvoices' BindingContext. Children inherit this context, so
                // relative paths such as "ProjectTitle" or "ClearCommand" resolve against that
                // same object.
                filterGrid.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: FindByName("filterInvoices")));
                // Two equal star columns. Most rows span both columns. The two buttons each take
                // one half.
                filterGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, *"));
                // Row 0 sizes to the project selector. Rows 1 to 3 are fixed at 45 for the
                // emission grid, the expiration grid and the invoice entry. Row 4, at 40, holds
                // the buttons.
                filterGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,45,45,45, 40"));
                // Zero column spacing makes the two buttons meet edge to edge. The 10 of row
                // spacing separates every row of the panel.
                filterGrid.SetValue(Grid.ColumnSpacingProperty, 0d);
                filterGrid.SetValue(Grid.RowSpacingProperty, 10d);

                var projectSelect = new SelectGenericView();
                projectSelect.SetValue(Grid.RowProperty, 0);
                projectSelect.SetValue(Grid.ColumnSpanProperty, 2);
                projectSelect.SetValue(SelectGenericView.IconProperty, "Shared.project");
                projectSelect.SetValue(View.MarginProperty, new Thickness(10, 0));
                // The title and selected value come from the inherited context. The icon string is
                // passed through to SelectGenericView as given.
                projectSelect.SetBinding(SelectGenericView.TitleProperty, new Binding("ProjectTitle"));
                projectSelect.SetBinding(SelectGenericView.SelectedValueProperty, new Binding("Address"));
                projectSelect.SetBinding(SelectGenericView.CommandProperty, new Binding("SelectAccountCommand"));
                // A Binding with path "." and an explicit source yields the SearchExpander object
                // itself. That element becomes the command parameter handed to
                // SelectAccountCommand.
                projectSelect.SetBinding(SelectGenericView.CommandParammeterProperty, new Binding(".", source: FindByName("SearchExpander")));
                filterGrid.Children.Add(projectSelect);

                var emissionGrid = new Grid();
                emissionGrid.SetValue(Grid.RowProperty, 1);
                emissionGrid.SetValue(Grid.ColumnSpanProperty, 2);
                // Columns: 22 for the icon, a star for the start value, 15 for its arrow, a
                // 0.4-star gap, a star for the end value, and 15 for its arrow. For example, at
                // width 317 the fixed 52 plus five 5-unit gaps leave 240 over 2.4 stars. That
                // gives 100 to each value column and 40 to the gap.
                emissionGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("22, *, 15, .4*, *, 15"));
                emissionGrid.SetValue(Grid.ColumnSpacingProperty, 5d);
                emissionGrid.SetValue(View.MarginProperty, new Thickness(10, 0));
                emissionGrid.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));
                // Inside the outer 45-high row: a star row for the title, an auto row for the two
                // dates, and a 1-high row for the underlines.
                emissionGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("*, Auto,1"));
                emissionGrid.SetValue(Grid.RowSpacingProperty, 0d);

                var emissionIcon = new SvgCachedImage();
                emissionIcon.SetValue(Grid.ColumnProperty, 0);
                emissionIcon.SetValue(Grid.RowProperty, 0);
                // ProvideValue is called with a null service provider. This works only as far as
                // ImageResourceExtension needs no services to resolve the resource name.
                emissionIcon.Source = (ImageSource)new ImageResourceExtension { Source = "Welronexe.Consult.date" }.ProvideValue(null);
                emissionGrid.Children.Add(emissionIcon);

                var emissionTitle = new Label();
                emissionTitle.SetValue(Grid.ColumnProperty, 1);
                emissionTitle.SetValue(Grid.ColumnSpanProperty, 3);
                emissionTitle.SetValue(Grid.RowProperty, 0);
                // FindResource returns object, so each cast throws InvalidCastException if the
                // resource has another type. "Description" must hold a boxed double, because a
                // boxed int would fail to unbox to double.
                emissionTitle.Style = (Style)FindResource("MainStyle");
                emissionTitle.FontSize = (double)FindResource("Description");
                emissionTitle.SetValue(Label.TextProperty, "Fecha de emisi\u00F3n");
                emissionTitle.SetValue(View.MarginProperty, new Thickness(0));
                emissionGrid.Children.Add(emissionTitle);

                var emissionStartLabel = new Label();
                emissionStartLabel.SetValue(Grid.ColumnProperty, 1);
                emissionStartLabel.SetValue(Grid.RowProperty, 1);
                emissionStartLabel.SetValue(Label.PaddingProperty, new Thickness(0));
                // FillAndExpand together with Start text alignment keeps the start date flush left
                // inside its star column.
                emissionStartLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                emissionStartLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Start);
                emissionStartLabel.Style = (Style)FindResource("DescriptionStyle");
                emissionStartLabel.FontSize = (double)FindResource("Description");
                // The text is whatever the context exposes as EmisionInitialDateFilter. This label
                // does no formatting of its own.
                emissionStartLabel.SetBinding(Label.TextProperty, new Binding("EmisionInitialDateFilter"));
                emissionGrid.Children.Add(emissionStartLabel);

                var emissionStartArrow = new SvgCachedImage();
                emissionStartArrow.SetValue(Grid.ColumnProperty, 2);
                emissionStartArrow.SetValue(Grid.RowProperty, 1);
                emissionStartArrow.SetValue(VisualElement.HeightRequestProperty, 15d);
                emissionStartArrow.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                emissionStartArrow.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                emissionStartArrow.Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null);
                emissionGrid.Children.Add(emissionStartArrow);

                var emissionEndLabel = new Label();
                emissionEndLabel.SetValue(Grid.ColumnProperty, 4);
                emissionEndLabel.SetValue(Grid.RowProperty, 1);
                emissionEndLabel.SetValue(Label.PaddingProperty, new Thickness(0));
                emissionEndLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                // End alignment pushes the end date toward its arrow in column 5. This mirrors the
                // start label's left alignment.
                emissionEndLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.End);
                emissionEndLabel.Style = (Style)FindResource("DescriptionStyle");
                emissionEndLabel.FontSize = (double)FindResource("Description");
                emissionEndLabel.SetBinding(Label.TextProperty, new Binding("EmisionEndDateFilter"));
                emissionGrid.Children.Add(emissionEndLabel);

                var emissionEndArrow = new SvgCachedImage();
                emissionEndArrow.SetValue(Grid.ColumnProperty, 5);
                emissionEndArrow.SetValue(Grid.RowProperty, 1);
                emissionEndArrow.SetValue(VisualElement.HeightRequestProperty, 15d);
                emissionEndArrow.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                emissionEndArrow.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                emissionEndArrow.Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null);
                emissionGrid.Children.Add(emissionEndArrow);

                // The transparent Frame covers the start label and its arrow across columns 1 and
                // 2. It is added after them, so it sits on top and receives the taps.
                var emissionStartFrame = new Frame();
                emissionStartFrame.SetValue(Grid.ColumnProperty, 1);
                emissionStartFrame.SetValue(Grid.ColumnSpanProperty, 2);
                emissionStartFrame.SetValue(Grid.RowProperty, 1);
                emissionStartFrame.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
                var emissionStartTap = new TapGestureRecognizer();
                // Resolved against the inherited context. This reaches the same command as the
                // explicit "BindingContext.SelectDateCommand" bindings used in the expiration
                // grid.
                emissionStartTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectDateCommand"));
                // The constant string is the only thing that tells the shared SelectDateCommand
                // which of the four date fields was tapped.
                emissionStartTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "EmisionInitialDateSelected");
                emissionStartFrame.GestureRecognizers.Add(emissionStartTap);
                emissionGrid.Children.Add(emissionStartFrame);

                // A 1-high, half-opaque line in the bottom row underlines only the start value
                // column. The arrow column is left out.
                var emissionStartLine = new BoxView();
                emissionStartLine.SetValue(Grid.ColumnProperty, 1);
                emissionStartLine.SetValue(Grid.RowProperty, 2);
                emissionStartLine.SetValue(View.MarginProperty, new Thickness(0));
                emissionStartLine.SetValue(VisualElement.OpacityProperty, 0.5);
                emissionStartLine.SetValue(VisualElement.HeightRequestProperty, 1d);
                emissionGrid.Children.Add(emissionStartLine);

                var emissionEndFrame = new Frame();
                emissionEndFrame.SetValue(Grid.ColumnProperty, 4);
                emissionEndFrame.SetValue(Grid.ColumnSpanProperty, 2);
                emissionEndFrame.SetValue(Grid.RowProperty, 1);
                emissionEndFrame.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
                var emissionEndTap = new TapGestureRecognizer();
                emissionEndTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SelectDateCommand"));
                // Same command as the start frame. Only this parameter string distinguishes the
                // end date.
                emissionEndTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "EmisionFinalDateSelected");
                emissionEndFrame.GestureRecognizers.Add(emissionEndTap);
                emissionGrid.Children.Add(emissionEndFrame);

                // Underlines column 4 only, matching the end label's width.
                var emissionEndLine = new BoxView();
                emissionEndLine.SetValue(Grid.ColumnProperty, 4);
                emissionEndLine.SetValue(Grid.RowProperty, 2);
                emissionEndLine.SetValue(View.MarginProperty, new Thickness(0));
                emissionEndLine.SetValue(VisualElement.OpacityProperty, 0.5);
                emissionEndLine.SetValue(VisualElement.HeightRequestProperty, 1d);
                emissionGrid.Children.Add(emissionEndLine);
                // The nested grid is added to the panel only after all its children are in place.
                // It occupies row 1 of the panel.
                filterGrid.Children.Add(emissionGrid);

                var expirationGrid = new Grid();
                expirationGrid.SetValue(Grid.RowProperty, 2);
                expirationGrid.SetValue(Grid.ColumnSpanProperty, 2);
                // Unlike the emission grid, the date columns here are Auto and size to their text.
                // The star column 3 absorbs the leftover width between the two dates.
                expirationGrid.SetValue(Grid.ColumnDefinitionsProperty, new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("22, Auto, 15, *, Auto, 15"));
                expirationGrid.SetValue(Grid.ColumnSpacingProperty, 5d);
                expirationGrid.SetValue(View.MarginProperty, new Thickness(10, 0));
                // Row spacing of 3 adds a small gap between title, dates and underline. The
                // emission grid uses 0.
                expirationGrid.SetValue(Grid.RowDefinitionsProperty, new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,Auto,1"));
                expirationGrid.SetValue(Grid.RowSpacingProperty, 3d);

                var expirationIcon = new SvgCachedImage();
                expirationIcon.SetValue(Grid.ColumnProperty, 0);
                expirationIcon.SetValue(Grid.RowProperty, 0);
                expirationIcon.Source = (ImageSource)new ImageResourceExtension { Source = "Welronexe.Consult.date" }.ProvideValue(null);
                expirationGrid.Children.Add(expirationIcon);

                var expirationTitle = new Label();
                expirationTitle.SetValue(Grid.ColumnProperty, 1);
                expirationTitle.SetValue(Grid.ColumnSpanProperty, 3);
                expirationTitle.SetValue(Grid.RowProperty, 0);
                expirationTitle.Style = (Style)FindResource("MainStyle");
                expirationTitle.FontSize = (double)FindResource("Description");
                expirationTitle.SetValue(Label.TextProperty, "Fecha de vencimiento");
                expirationTitle.SetValue(View.MarginProperty, new Thickness(0));
                expirationGrid.Children.Add(expirationTitle);

                var expirationStartLabel = new Label();
                expirationStartLabel.SetValue(Grid.ColumnProperty, 1);
                expirationStartLabel.SetValue(Grid.RowProperty, 1);
                expirationStartLabel.SetValue(Label.PaddingProperty, new Thickness(0));
                expirationStartLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                expirationStartLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Start);
                expirationStartLabel.Style = (Style)FindResource("DescriptionStyle");
                expirationStartLabel.FontSize = (double)FindResource("Description");
                // Bound to ExpInitialDateFilter on the inherited context. The start-of-range value
                // appears in the auto-sized column 1.
                expirationStartLabel.SetBinding(Label.TextProperty, new Binding("ExpInitialDateFilter"));
                expirationGrid.Children.Add(expirationStartLabel);

                var expirationStartArrow = new SvgCachedImage();
                expirationStartArrow.SetValue(Grid.ColumnProperty, 2);
                expirationStartArrow.SetValue(Grid.RowProperty, 1);
                expirationStartArrow.SetValue(VisualElement.HeightRequestProperty, 15d);
                expirationStartArrow.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                expirationStartArrow.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                expirationStartArrow.Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null);
                expirationGrid.Children.Add(expirationStartArrow);

                var expirationEndLabel = new Label();
                expirationEndLabel.SetValue(Grid.ColumnProperty, 4);
                expirationEndLabel.SetValue(Grid.RowProperty, 1);
                expirationEndLabel.SetValue(Label.PaddingProperty, new Thickness(0));
                expirationEndLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                expirationEndLabel.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.End);
                expirationEndLabel.Style = (Style)FindResource("DescriptionStyle");
                expirationEndLabel.FontSize = (double)FindResource("Description");
                // Bound to ExpEndDateFilter, right-aligned in auto column 4.
                expirationEndLabel.SetBinding(Label.TextProperty, new Binding("ExpEndDateFilter"));
                expirationGrid.Children.Add(expirationEndLabel);

                var expirationEndArrow = new SvgCachedImage();
                expirationEndArrow.SetValue(Grid.ColumnProperty, 5);
                expirationEndArrow.SetValue(Grid.RowProperty, 1);
                expirationEndArrow.SetValue(VisualElement.HeightRequestProperty, 15d);
                expirationEndArrow.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                expirationEndArrow.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                expirationEndArrow.Source = (ImageSource)new ImageResourceExtension { Source = "Shared.arrow-right-gray" }.ProvideValue(null);
                expirationGrid.Children.Add(expirationEndArrow);

                // Tap target over the start date and its arrow, columns 1 and 2. It is added after
                // them so it sits above them.
                var expirationStartFrame = new Frame();
                expirationStartFrame.SetValue(Grid.ColumnProperty, 1);
                expirationStartFrame.SetValue(Grid.ColumnSpanProperty, 2);
                expirationStartFrame.SetValue(Grid.RowProperty, 1);
                expirationStartFrame.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
                var expirationStartTap = new TapGestureRecognizer();
                // The explicit source reaches the same object the inherited context already points
                // at. The resulting command is therefore the one the emission frames use.
                expirationStartTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectDateCommand", source: FindByName("filterInvoices")));
                expirationStartTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "ExpInitialDateSelected");
                expirationStartFrame.GestureRecognizers.Add(expirationStartTap);
                expirationGrid.Children.Add(expirationStartFrame);

                // Spans columns 1 and 2. The -7 left margin pulls the line past the column start
                // by that amount.
                var expirationStartLine = new BoxView();
                expirationStartLine.SetValue(Grid.ColumnProperty, 1);
                expirationStartLine.SetValue(Grid.ColumnSpanProperty, 2);
                expirationStartLine.SetValue(Grid.RowProperty, 2);
                expirationStartLine.SetValue(View.MarginProperty, new Thickness(-7, 0, 0, 0));
                expirationStartLine.SetValue(VisualElement.OpacityProperty, 0.5);
                expirationStartLine.SetValue(VisualElement.HeightRequestProperty, 1d);
                expirationGrid.Children.Add(expirationStartLine);

                // Covers columns 3 and 4, so the tap area includes the star gap and the end date.
                // It does not include the end arrow in column 5.
                var expirationEndFrame = new Frame();
                expirationEndFrame.SetValue(Grid.ColumnProperty, 3);
                expirationEndFrame.SetValue(Grid.ColumnSpanProperty, 2);
                expirationEndFrame.SetValue(Grid.RowProperty, 1);
                expirationEndFrame.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
                var expirationEndTap = new TapGestureRecognizer();
                expirationEndTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectDateCommand", source: FindByName("filterInvoices")));
                // Parameter naming the final expiration date for SelectDateCommand.
                expirationEndTap.SetValue(TapGestureRecognizer.CommandParameterProperty, "ExpFinalDateSelected");
                expirationEndFrame.GestureRecognizers.Add(expirationEndTap);
                expirationGrid.Children.Add(expirationEndFrame);

                // Spans columns 4 and 5, under the end date and its arrow. It is shifted left by
                // the same -7 margin as the start line.
                var expirationEndLine = new BoxView();
                expirationEndLine.SetValue(Grid.ColumnProperty, 4);
                expirationEndLine.SetValue(Grid.ColumnSpanProperty, 2);
                expirationEndLine.SetValue(Grid.RowProperty, 2);
                expirationEndLine.SetValue(View.MarginProperty, new Thickness(-7, 0, 0, 0));
                expirationEndLine.SetValue(VisualElement.OpacityProperty, 0.5);
                expirationEndLine.SetValue(VisualElement.HeightRequestProperty, 1d);
                expirationGrid.Children.Add(expirationEndLine);
                filterGrid.Children.Add(expirationGrid);

                var invoiceEntry = new MainEntryView();
                invoiceEntry.SetValue(Grid.RowProperty, 3);
                invoiceEntry.SetValue(Grid.ColumnSpanProperty, 2);
                // Bound through filterInvoices explicitly. With the default binding mode, text
                // typed in the entry updates InvoiceId only if MainEntryView's EntryTxt property
                // is declared to bind two-way.
                invoiceEntry.SetBinding(MainEntryView.EntryTxtProperty, new Binding("BindingContext.InvoiceId", source: FindByName("filterInvoices")));
                invoiceEntry.SetValue(MainEntryView.IconProperty, "Welronexe.Consult.order-status");
                invoiceEntry.SetValue(MainEntryView.KeyboardInputTypeProperty, Keyboard.Default);
                invoiceEntry.SetValue(View.MarginProperty, new Thickness(10, 0));
                invoiceEntry.SetValue(MainEntryView.PlaceholderProperty, "Ingresar");
                // Constant text and placeholder strings are passed to MainEntryView as given. How
                // they are shown depends on that view.
                invoiceEntry.SetValue(MainEntryView.TextProperty, "N\u00FAmero de factura");
                filterGrid.Children.Add(invoiceEntry);

                var clearButton = new Button();
                clearButton.SetValue(Grid.ColumnProperty, 0);
                clearButton.SetValue(Grid.RowProperty, 4);
                clearButton.BackgroundColor = (Color)FindResource("GrayColor");
                // ClearCommand comes from the inherited context. Like the project selector, the
                // button passes the SearchExpander element as its parameter.
                clearButton.SetBinding(Button.CommandProperty, new Binding("ClearCommand"));
                clearButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: FindByName("SearchExpander")));
                // A corner radius of 0 and zero column spacing make the two buttons read as one
                // bar split in half.
                clearButton.SetValue(Button.CornerRadiusProperty, 0);
                clearButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                clearButton.SetValue(Button.TextProperty, "LIMPIAR");
                clearButton.Style = (Style)FindResource("SubTitleStyle");
                clearButton.TextColor = (Color)FindResource("WhiteColor");
                clearButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
                filterGrid.Children.Add(clearButton);

                var searchButton = new Button();
                searchButton.SetValue(Grid.ColumnProperty, 1);
                searchButton.SetValue(Grid.RowProperty, 4);
                searchButton.BackgroundColor = (Color)FindResource("BlueColor");
                // SearchCommand receives the same SearchExpander parameter as ClearCommand and
                // SelectAccountCommand.
                searchButton.SetBinding(Button.CommandProperty, new Binding("SearchCommand"));
                searchButton.SetBinding(Button.CommandParameterProperty, new Binding(".", source: FindByName("SearchExpander")));
                searchButton.SetValue(Button.CornerRadiusProperty, 0);
                searchButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
                searchButton.SetValue(Button.TextProperty, "BUSCAR");
                searchButton.Style = (Style)FindResource("SubTitleStyle");
                searchButton.TextColor = (Color)FindResource("WhiteColor");
                searchButton.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
                filterGrid.Children.Add(searchButton);

                // Returned as object, the root Grid holds every control built above.
                return filterGrid;
            }

            /// <summary>
            /// Walks parentValues in order and skips entries that are not BindableObject or carry
            /// no name scope. It returns the first non-null match, so an earlier parent wins over a
            /// later one holding the same name.
            /// </summary>
            private object FindByName(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable)
                    {
                        // GetNameScope may return null for a parent with no scope. The
                        // null-conditional operator turns that into a miss rather than an
                        // exception.
                        var found = NameScope.GetNameScope(bindable)?.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                // Reached when no parent resolves the name. LoadDataTemplate calls this while
                // building, so a missing "filterInvoices" or "SearchExpander" aborts the whole
                // template.
                throw new InvalidOperationException($"Can not find the object referenced by `{name}`");
            }

            /// <summary>
            /// Looks up a resource key in each VisualElement of parentValues, in order. The first
            /// dictionary that contains the key supplies the value.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    // Only VisualElement entries are checked. Other object types in parentValues
                    // are skipped here, even though FindByName accepts any BindableObject.
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                // Falls back to the application-level dictionary when no parent defines the key.
                // That indexer is the last chance for keys such as "MainStyle" or "BlueColor".
                // Lookup failures surface here, not as a null.
                return Application.Current.Resources[key];
            }
        }
    }
}
