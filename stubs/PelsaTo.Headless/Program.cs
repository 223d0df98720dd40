// Stand-in for the Android head (PelsaTo.Droid) and the device: loads the App on a Xamarin.Forms platform
// stand-in and works it through a text screen, one command a line on standard input (see Screen).
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Constants.Base;

namespace PelsaTo.Headless
{
    static class Program
    {
        static int Main(string[] args)
        {
            // As on the app's users' phones, set to Spanish (Colombia).
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture =
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("es-CO");
            var api = "http://127.0.0.1:5080/";
            var data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PelsaTo");
            for (var i = 0; i < args.Length; i += 2)
            {
                if (i + 1 < args.Length && args[i] == "--api")
                    api = args[i + 1];
                else if (i + 1 < args.Length && args[i] == "--data")
                    data = args[i + 1];
                else
                {
                    Console.Error.WriteLine("usage: PelsaTo.Headless [--api URL] [--data DIR]");
                    return 2;
                }
            }
            data = Path.GetFullPath(data);
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("PELSATO_DATA", data);
            GlobalConfig.UrlApiBase = api;

            HttpWatch.Start();
            var loop = new MainLoop();
            FormsPlatform.Install(loop, typeof(App).Assembly);
            var screen = new Screen();
            loop.AfterTurn = screen.UpdateLifecycle;
            App app = null;
            loop.Post(_ =>
            {
                app = new App(new Initializer(data));
                app.SendStart();
            }, null);
            new Thread(() =>
            {
                loop.WaitIdle();
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    if (line.Trim().Length == 0)
                        continue;
                    loop.Post(_ => screen.Execute(line.Trim()), null);
                    loop.WaitIdle();
                    loop.Send(_ => screen.Print(), null);
                }
                loop.Send(_ => app?.SendSleep(), null);
                Environment.Exit(0);
            }) { IsBackground = true, Name = "input" }.Start();
            loop.Run();
            return 0;
        }
    }
}
