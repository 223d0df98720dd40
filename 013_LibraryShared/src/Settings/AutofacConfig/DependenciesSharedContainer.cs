using Infraestructure.Base.Repositories;
using Infraestructure.Base.Services;
using Unity;
using Unity.Lifetime;

namespace LibraryShared.Settings.AutofacConfig
{
    /// <summary>
    /// Holds no registrations.
    /// </summary>
    public class DependenciesSharedContainer
    {
    }
}
