// Stand-in for the Xamarin.Forms Android platform: what Forms.Init installs on a device (platform services on the
// host's main loop, an animation ticker, the system resources, the exported effects), with no native views.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PelsaTo.Headless;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: ResolutionGroupName("Mirelor")]
[assembly: ExportEffect(typeof(RemoveBorderEntryEffect), "RemoveBorderEntryEffect")]
[assembly: ExportEffect(typeof(RemoveBorderEditorEffect), "RemoveBorderEditorEffect")]

namespace PelsaTo.Headless
{
    static class FormsPlatform
    {
        /// <summary>Installs the platform; <paramref name="app"/> is an assembly of the app whose references are loaded
        /// first, so that the exported effects and dependencies of every part are found.</summary>
        public static void Install(MainLoop loop, Assembly app)
        {
            Load(app, new HashSet<string>());
            Device.PlatformServices = new PlatformServices(loop);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Registrar.RegisterAll(new Type[0]);
        }

        static void Load(Assembly assembly, HashSet<string> seen)
        {
            foreach (var name in assembly.GetReferencedAssemblies())
                if (seen.Add(name.Name))
                    try { Load(Assembly.Load(name), seen); } catch (IOException) { }
        }
    }

    sealed class PlatformServices : IPlatformServices
    {
        readonly MainLoop _loop;

        public PlatformServices(MainLoop loop) => _loop = loop;

        public bool IsInvokeRequired => Thread.CurrentThread != _loop.Thread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _loop.Post(_ => action(), null);

        public Ticker CreateTicker() => new InstantTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // Android's sizes in scaled pixels.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Body => 16,
            NamedSize.Title => 24,
            NamedSize.Subtitle => 16,
            NamedSize.Caption => 12,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        // Images are not drawn on the text screen, so nothing asks for their streams or their cache.
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => Console.WriteLine($"[open] {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback) => _loop.StartTimer(interval, callback);

        public void QuitApplication() => Environment.Exit(0);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
    }

    /// <summary>A device with animations turned off: every animation jumps to its end at once.</summary>
    sealed class InstantTicker : Ticker
    {
        public override bool SystemEnabled => false;

        protected override void EnableTimer() => SendFinish();

        protected override void DisableTimer() { }
    }

    public sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    // The borders these effects remove are not drawn on the text screen, so attaching them changes nothing.
    public sealed class RemoveBorderEntryEffect : PlatformEffect<Element, Element>
    {
        protected override void OnAttached() { }

        protected override void OnDetached() { }
    }

    public sealed class RemoveBorderEditorEffect : PlatformEffect<Element, Element>
    {
        protected override void OnAttached() { }

        protected override void OnDetached() { }
    }
}
