/*
 * Static startup hooks for a Prism application. Only type registration does work: it passes the
 * container registry to the shared dependency registrations first, then to the page registrations.
 */
using AutoMapper;
using LibraryShared.Settings.AutofacConfig;
using LibraryShared.Views.Popups;
using Prism.Ioc;
using Xamarin.CommunityToolkit.Initializer;

namespace LibraryShared
{
    public class AppShared
    {
        /// <summary>
        /// Returns AutoMapper's static mapper instance instead of building one here.
        /// </summary>
        public static IMapper Mapper
            => AutoMapper.Mapper.Instance;
        public static void OnInitializedAgosOne()
        {
        }

        public static void RegisterTypesAgosOne(IContainerRegistry containerRegistry)
        {
            DependenciesSharedContainer.Register(containerRegistry);
            PagesSharedContainer.Register(containerRegistry);
        }

        public static void OnStartAgosOne()
        {
        }
    }
}
