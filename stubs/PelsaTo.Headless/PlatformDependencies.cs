// Stand-in for the Android head's implementations of LibraryShared's platform interfaces: analytics events are
// printed, files go to the app data folder, the hub navigation and the sign-out are done through Prism;
// signing out also does the project's own account logout.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Domain.Cemento.Services;
using LibraryShared.Classes.Dependencies;
using Prism;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

[assembly: Dependency(typeof(PelsaTo.Headless.IPAddressManager))]

namespace PelsaTo.Headless
{
    partial class Initializer
    {
        partial void RegisterLibraryShared(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<IFileService>(new FileService(_data));
            containerRegistry.RegisterSingleton<IFirebaseDependency, FirebaseDependency>();
            containerRegistry.RegisterSingleton<ITordeRaDependency, TordeRaDependency>();
            containerRegistry.RegisterForNavigation<LoginPage>();
        }
    }

    sealed class FileService : IFileService
    {
        readonly string _folder;

        public FileService(string folder) => _folder = folder;

        public string GetStorageFolderPath() => _folder;
    }

    sealed class FirebaseDependency : IFirebaseDependency
    {
        public void SetUserId(string userId) => Console.WriteLine($"[firebase] user {userId}");

        public void SendEvent(string paramName, string value) => Console.WriteLine($"[firebase] {paramName}: {value}");
    }

    sealed class IPAddressManager : IIPAddressManager
    {
        public string GetIPAddress() => NetworkInterface.GetAllNetworkInterfaces()
            .Where(n => n.OperationalStatus == OperationalStatus.Up)
            .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(a => a.Address)
            .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))?.ToString()
            ?? IPAddress.Loopback.ToString();
    }

    sealed class TordeRaDependency : ITordeRaDependency
    {
        const string Hub = "/TordeRaMainPage/NavigationPage/TordeRaHomePage";

        public void GoToMain() => Navigate(Hub);

        public void BackToHome() => Navigate(Hub);

        public void Logout()
        {
            Session.Get<IAccountService>().Logout();
            Session.Clear();
            Navigate("/LoginPage");
        }

        static void Navigate(string uri) =>
            PrismApplicationBase.Current.Container.Resolve<INavigationService>().NavigateAsync(uri);
    }
}
