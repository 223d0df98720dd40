// Stand-in for Xamarin.Essentials (the served package throws off-device): the app and device facts, network access
// (always Internet) and main-thread work, which runs on the host's main loop through Xamarin.Forms.Device.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string VersionString => "1.0.0";

        public static string BuildString => "1";
    }

    public static class VersionTracking
    {
        /// <summary>Nothing to record: the current version and build are read from AppInfo.</summary>
        public static void Track()
        {
        }

        public static string CurrentVersion => AppInfo.VersionString;

        public static string CurrentBuild => AppInfo.BuildString;
    }

    public readonly struct DevicePlatform
    {
        readonly string _name;

        DevicePlatform(string name) => _name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => _name;
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static string VersionString => Environment.OSVersion.Version.ToString();

        public static string Name => Environment.MachineName;
    }

    public enum NetworkAccess
    {
        None,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public static class MainThread
    {
        public static bool IsMainThread => !Xamarin.Forms.Device.IsInvokeRequired;

        /// <summary>Runs the action at once on the main thread, else queues it on the main loop.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
                action();
            else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (IsMainThread)
                return funcTask();
            var done = new TaskCompletionSource<bool>();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await funcTask();
                    done.SetResult(true);
                }
                catch (Exception ex)
                {
                    done.SetException(ex);
                }
            });
            return done.Task;
        }
    }
}
