// Stand-in for Xamarin.Essentials (the served package throws off-device): what the browser, the launcher and the
// phone dialer are asked to open is printed on standard output, one line each.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public class BrowserLaunchOptions
    {
        public BrowserLaunchMode LaunchMode { get; set; }

        public System.Drawing.Color? PreferredToolbarColor { get; set; }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.CompletedTask;
        }

        public static Task OpenAsync(string uri, BrowserLaunchOptions options) => OpenAsync(uri, options.LaunchMode);
    }

    public class ReadOnlyFile
    {
        public ReadOnlyFile(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
    }

    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(OpenFileRequest request)
        {
            Console.WriteLine($"[launcher] {request.File.FullPath}");
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => Console.WriteLine($"[dialer] {number}");
    }
}
