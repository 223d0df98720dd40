/*
 * Builds the visual tree for one product row of the step-four page and returns it, so a list can
 * show each product with an icon, a bold name and a "Cantidad" quantity line. LoadDataTemplate
 * first creates every object, then configures them, then adds the finished children to a
 * two-column Grid that becomes the row's root. Each resource or image lookup gets its own service
 * provider built from the same pieces: the target object, the Grid, and the caller-supplied
 * parentValues chain, plus a shared name scope. The name and the quantity are data-bound with no
 * fixed source, so the row shows whatever item the hosting list later assigns as its
 * BindingContext.
 */
using System.Linq;
using System.Reflection;

namespace LibraryOrder.Cement.Views.Pages {
    
    
    public partial class CementStepFourPage : global::Xamarin.Forms.ContentPage {
        private sealed partial class Templates {
            /// <summary>
            /// Holds the state one row needs while it is being built: the parent chain that
            /// resource lookups walk beyond the row itself. The caller fills the fields, then calls
            /// LoadDataTemplate once for each row it wants.
            /// </summary>
            internal sealed class ProductItemTemplate {
                /// <summary>
                /// Objects above this row in the visual tree, innermost first. Every provider in
                /// LoadDataTemplate appends this array after the element and the Grid, so it must
                /// be assigned before the call: LINQ's Concat throws ArgumentNullException on a
                /// null sequence. An empty array is allowed but limits the resource search to the
                /// row itself and the application.
                /// </summary>
                internal object[] parentValues;
                
                internal CementStepFourPage root;
                
                public ProductItemTemplate() {
                }
                
                /// <summary>
                /// Returns a new Grid on every call, so rows never share view instances. Work
                /// proceeds in three stages: create every object, configure each element and
                /// resolve its markup values, then add it to the Grid. The return type is object,
                /// so callers cast it to the view type they need.
                /// </summary>
                internal object LoadDataTemplate() {
                    // All objects are created up front, before any of them is configured. Each
                    // creation is followed by RegisterSourceInfo, which links the instance to its
                    // position in the page's XAML file so diagnostics tooling can map a live view
                    // back to its markup.
                    global::LibraryShared.Classes.Extensions.ImageResourceExtension @__val = new global::LibraryShared.Classes.Extensions.ImageResourceExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 182, 69);
                    global::FFImageLoading.Svg.Forms.SvgCachedImage @__val2 = new global::FFImageLoading.Svg.Forms.SvgCachedImage();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val2, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 178, 66);
                    global::Xamarin.Forms.Xaml.StaticResourceExtension @__val3 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val3, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 187, 69);
                    global::Xamarin.Forms.Xaml.StaticResourceExtension @__val4 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val4, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 188, 69);
                    global::Xamarin.Forms.Xaml.BindingExtension @__val5 = new global::Xamarin.Forms.Xaml.BindingExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val5, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 189, 69);
                    global::Xamarin.Forms.Label @__val6 = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val6, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 183, 66);
                    global::Xamarin.Forms.Xaml.StaticResourceExtension @__val7 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val7, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 194, 69);
                    global::Xamarin.Forms.Xaml.StaticResourceExtension @__val8 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val8, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 195, 69);
                    // The fixed label text is a plain string, but it is still registered for
                    // diagnostics like any element. It later becomes the first span of the
                    // quantity line.
                    global::System.String @__val9 = @"Cantidad";
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val9, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 198, 83);
                    global::Xamarin.Forms.Span @__val10 = new global::Xamarin.Forms.Span();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val10, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 198, 78);
                    global::Xamarin.Forms.Span @__val11 = new global::Xamarin.Forms.Span();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val11, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 199, 78);
                    global::Xamarin.Forms.Xaml.BindingExtension @__val12 = new global::Xamarin.Forms.Xaml.BindingExtension();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val12, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 200, 83);
                    global::Xamarin.Forms.Span @__val13 = new global::Xamarin.Forms.Span();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val13, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 200, 78);
                    global::Xamarin.Forms.FormattedString @__val14 = new global::Xamarin.Forms.FormattedString();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val14, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 197, 74);
                    global::Xamarin.Forms.Label @__val15 = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val15, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 190, 66);
                    global::Xamarin.Forms.Grid @__val16 = new global::Xamarin.Forms.Grid();
                    global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(@__val16, new global::System.Uri(@"Views\Pages\StepFour\CementStepFourPage.xaml;assembly="+@"LibraryOrder.Cement", global::System.UriKind.RelativeOrAbsolute), 174, 62);
                    // One name scope serves the whole row. It is attached to the root Grid and
                    // passed to every value target provider, so any name lookup during resolution
                    // stays inside this row instead of reaching other rows.
                    var @__nameScope = new global::Xamarin.Forms.Internals.NameScope();
                    
                    global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)@__val16, @__nameScope);
                    // The first column is a fixed 25 units wide for the icon, and the star column
                    // gives the rest of the width to the text. Two Auto rows size to the name
                    // label and the quantity label.
                    @__val16.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString(@"25, *"));
                    @__val16.SetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty, new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString(@"Auto, Auto"));
                    // Zero row spacing keeps the name and the quantity line directly against each
                    // other.
                    @__val16.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
                    // The icon sits in column 0 and spans both rows, and vertical centering places
                    // it midway between the two text lines whatever their heights.
                    @__val2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                    @__val2.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
                    @__val2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                    // The Source must be set before ProvideValue runs below, because the extension
                    // reads it when it produces the image source.
                    @__val.Source = "Cement.product-icon";
                    var @__valueProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                    // The parent chain passed to the extension starts with the object receiving
                    // the value, then the Grid, then parentValues. Together with the target
                    // property, this lets the extension see both what it is setting and where that
                    // object sits in the tree.
                    var @__service = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                                @__val2,
                                @__val16}.Concat(parentValues).ToArray(), global::FFImageLoading.Forms.CachedImage.SourceProperty, @__nameScope);
                    // The same provider object answers both the target query and the reference
                    // query, so name references resolve through the row's name scope.
                    @__valueProvider.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), @__service);
                    @__valueProvider.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), @__service);
                    // Maps the XML prefixes used in the page markup to CLR namespaces and
                    // assemblies, so type names met during value resolution can be turned into
                    // types. An identical resolver is rebuilt for each later lookup.
                    var @__resolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                    @__resolver.Add("", "http://xamarin.com/schemas/2014/forms");
                    @__resolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                    @__resolver.Add("yummy", "clr-namespace:Xamarin.Forms.PancakeView;assembly=Xamarin.Forms.PancakeView");
                    @__resolver.Add("views", "clr-namespace:LibraryShared.Views.Partials;assembly=LibraryShared");
                    @__resolver.Add("ff", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
                    @__resolver.Add("markupExtension", "clr-namespace:LibraryShared.Classes.Extensions;assembly=LibraryShared");
                    @__resolver.Add("messages", "clr-namespace:LibraryShared.Resources.Messages.Cement;assembly=LibraryShared");
                    @__resolver.Add("converters", "clr-namespace:LibraryShared.Cement.Classes.Converters;assembly=LibraryShared.Cement");
                    // Prefixes that carry no assembly part are resolved against the assembly that
                    // contains this template type.
                    @__valueProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(@__resolver, typeof(global::LibraryOrder.Cement.Views.Pages.CementStepFourPage.Templates.ProductItemTemplate).GetTypeInfo().Assembly));
                    // The line info lets any error raised by the extension point at the markup
                    // position of the icon's source.
                    @__valueProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider((global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(182, 69)));
                    var @__value = ((global::Xamarin.Forms.Xaml.IMarkupExtension)@__val).ProvideValue(@__valueProvider);
                    // The extension's result is cast straight to ImageSource, so a different
                    // result type throws InvalidCastException here, before the icon is added.
                    @__val2.Source = (global::Xamarin.Forms.ImageSource)@__value;
                    // Each child joins the Grid only after all of its properties are set, so the
                    // Grid never holds a half-configured view.
                    @__val16.Children.Add(@__val2);
                    // The name label fills row 0 of the text column and uses the TradeBold font
                    // family.
                    @__val6.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                    @__val6.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                    @__val6.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "TradeBold");
                    // A static resource lookup by key: it searches the resources of the objects in
                    // the parent chain and then the application resources. A missing key raises an
                    // error carrying the line info below. The result is cast to double, so a
                    // SubTitle resource of any other type fails at the cast.
                    @__val3.Key = "SubTitle";
                    var @__valueProvider2 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                    var @__service2 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                                @__val6,
                                @__val16}.Concat(parentValues).ToArray(), global::Xamarin.Forms.Label.FontSizeProperty, @__nameScope);
                    @__valueProvider2.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), @__service2);
                    @__valueProvider2.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), @__service2);
                    var @__resolver2 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                    @__resolver2.Add("", "http://xamarin.com/schemas/2014/forms");
                    @__resolver2.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                    @__resolver2.Add("yummy", "clr-namespace:Xamarin.Forms.PancakeView;assembly=Xamarin.Forms.PancakeView");
                    @__resolver2.Add("views", "clr-namespace:LibraryShared.Views.Partials;assembly=LibraryShared");
                    @__resolver2.Add("ff", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
                    @__resolver2.Add("markupExtension", "clr-namespace:LibraryShared.Classes.Extensions;assembly=LibraryShared");
                    @__resolver2.Add("messages", "clr-namespace:LibraryShared.Resources.Messages.Cement;assembly=LibraryShared");
                    @__resolver2.Add("converters", "clr-namespace:LibraryShared.Cement.Classes.Converters;assembly=LibraryShared.Cement");
                    @__valueProvider2.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(@__resolver2, typeof(global::LibraryOrder.Cement.Views.Pages.CementStepFourPage.Templates.ProductItemTemplate).GetTypeInfo().Assembly));
                    @__valueProvider2.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider((global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(187, 69)));
                    var @__value2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)@__val3).ProvideValue(@__valueProvider2);
                    @__val6.FontSize = (double)@__value2;
                    // The same lookup pattern runs with a new provider whose target property is
                    // TextColor. Its result is cast to Color.
                    @__val4.Key = "BlueColor";
                    var @__valueProvider3 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                    var @__service3 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                                @__val6,
                                @__val16}.Concat(parentValues).ToArray(), global::Xamarin.Forms.Label.TextColorProperty, @__nameScope);
                    @__valueProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), @__service3);
                    @__valueProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), @__service3);
                    var @__resolver3 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                    @__resolver3.Add("", "http://xamarin.com/schemas/2014/forms");
                    @__resolver3.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                    @__resolver3.Add("yummy", "clr-namespace:Xamarin.Forms.PancakeView;assembly=Xamarin.Forms.PancakeView");
                    @__resolver3.Add("views", "clr-namespace:LibraryShared.Views.Partials;assembly=LibraryShared");
                    @__resolver3.Add("ff", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
                    @__resolver3.Add("markupExtension", "clr-namespace:LibraryShared.Classes.Extensions;assembly=LibraryShared");
                    @__resolver3.Add("messages", "clr-namespace:LibraryShared.Resources.Messages.Cement;assembly=LibraryShared");
                    @__resolver3.Add("converters", "clr-namespace:LibraryShared.Cement.Classes.Converters;assembly=LibraryShared.Cement");
                    @__valueProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(@__resolver3, typeof(global::LibraryOrder.Cement.Views.Pages.CementStepFourPage.Templates.ProductItemTemplate).GetTypeInfo().Assembly));
                    @__valueProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider((global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(188, 69)));
                    var @__value3 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)@__val4).ProvideValue(@__valueProvider3);
                    @__val6.TextColor = (global::Xamarin.Forms.Color)@__value3;
                    // Binds the label text to Name on the row's BindingContext. ProvideValue gets
                    // a null service provider because building a binding needs no services. The
                    // path is resolved only once a context is assigned, and until then the label
                    // stays empty.
                    @__val5.Path = "Name";
                    var @__value4 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)@__val5).ProvideValue(((global::System.IServiceProvider)(null)));
                    @__val6.SetBinding(global::Xamarin.Forms.Label.TextProperty, @__value4);
                    @__val16.Children.Add(@__val6);
                    // The quantity label fills row 1 of the text column with the regular Trade
                    // font, and its size and color come from the Small and GrayColor resources.
                    @__val15.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                    @__val15.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
                    @__val15.SetValue(global::Xamarin.Forms.Label.FontFamilyProperty, "Trade");
                    @__val7.Key = "Small";
                    var @__valueProvider4 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                    var @__service4 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                                @__val15,
                                @__val16}.Concat(parentValues).ToArray(), global::Xamarin.Forms.Label.FontSizeProperty, @__nameScope);
                    @__valueProvider4.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), @__service4);
                    @__valueProvider4.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), @__service4);
                    var @__resolver4 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                    @__resolver4.Add("", "http://xamarin.com/schemas/2014/forms");
                    @__resolver4.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                    @__resolver4.Add("yummy", "clr-namespace:Xamarin.Forms.PancakeView;assembly=Xamarin.Forms.PancakeView");
                    @__resolver4.Add("views", "clr-namespace:LibraryShared.Views.Partials;assembly=LibraryShared");
                    @__resolver4.Add("ff", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
                    @__resolver4.Add("markupExtension", "clr-namespace:LibraryShared.Classes.Extensions;assembly=LibraryShared");
                    @__resolver4.Add("messages", "clr-namespace:LibraryShared.Resources.Messages.Cement;assembly=LibraryShared");
                    @__resolver4.Add("converters", "clr-namespace:LibraryShared.Cement.Classes.Converters;assembly=LibraryShared.Cement");
                    @__valueProvider4.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(@__resolver4, typeof(global::LibraryOrder.Cement.Views.Pages.CementStepFourPage.Templates.ProductItemTemplate).GetTypeInfo().Assembly));
                    @__valueProvider4.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider((global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(194, 69)));
                    var @__value5 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)@__val7).ProvideValue(@__valueProvider4);
                    @__val15.FontSize = (double)@__value5;
                    @__val8.Key = "GrayColor";
                    var @__valueProvider5 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                    var @__service5 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(new object[] {
                                @__val15,
                                @__val16}.Concat(parentValues).ToArray(), global::Xamarin.Forms.Label.TextColorProperty, @__nameScope);
                    @__valueProvider5.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), @__service5);
                    @__valueProvider5.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), @__service5);
                    var @__resolver5 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                    @__resolver5.Add("", "http://xamarin.com/schemas/2014/forms");
                    @__resolver5.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                    @__resolver5.Add("yummy", "clr-namespace:Xamarin.Forms.PancakeView;assembly=Xamarin.Forms.PancakeView");
                    @__resolver5.Add("views", "clr-namespace:LibraryShared.Views.Partials;assembly=LibraryShared");
                    @__resolver5.Add("ff", "clr-namespace:FFImageLoading.Svg.Forms;assembly=FFImageLoading.Svg.Forms");
                    @__resolver5.Add("markupExtension", "clr-namespace:LibraryShared.Classes.Extensions;assembly=LibraryShared");
                    @__resolver5.Add("messages", "clr-namespace:LibraryShared.Resources.Messages.Cement;assembly=LibraryShared");
                    @__resolver5.Add("converters", "clr-namespace:LibraryShared.Cement.Classes.Converters;assembly=LibraryShared.Cement");
                    @__valueProvider5.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(@__resolver5, typeof(global::LibraryOrder.Cement.Views.Pages.CementStepFourPage.Templates.ProductItemTemplate).GetTypeInfo().Assembly));
                    @__valueProvider5.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider((global::System.Xml.IXmlLineInfo)new global::Xamarin.Forms.Xaml.XmlLineInfo(195, 69)));
                    var @__value6 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)@__val8).ProvideValue(@__valueProvider5);
                    @__val15.TextColor = (global::Xamarin.Forms.Color)@__value6;
                    // The formatted text is built from three spans in order: the fixed word, a
                    // single space, and the bound quantity. For an item whose Quantity is 12, the
                    // line reads "Cantidad 12". Reordering the Spans.Add calls changes the
                    // displayed order.
                    @__val10.SetValue(global::Xamarin.Forms.Span.TextProperty, @__val9);
                    @__val14.Spans.Add(@__val10);
                    @__val11.SetValue(global::Xamarin.Forms.Span.TextProperty, " ");
                    @__val14.Spans.Add(@__val11);
                    // Only the third span is bound, so the fixed word and the space stay the same
                    // for every item while the number follows each item's Quantity.
                    @__val12.Path = "Quantity";
                    var @__value7 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)@__val12).ProvideValue(((global::System.IServiceProvider)(null)));
                    @__val13.SetBinding(global::Xamarin.Forms.Span.TextProperty, @__value7);
                    @__val14.Spans.Add(@__val13);
                    // FormattedText is assigned after all spans are added, and the label is given
                    // no plain Text, so the spans alone decide what it shows.
                    @__val15.SetValue(global::Xamarin.Forms.Label.FormattedTextProperty, @__val14);
                    @__val16.Children.Add(@__val15);
                    // The Grid is the row's root. Its children and their bindings all take their
                    // context from whatever BindingContext the caller assigns to it.
                    return @__val16;
                }
            }
        }
    }
}
