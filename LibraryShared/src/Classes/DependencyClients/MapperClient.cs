/*
 * Exposes the app's shared AutoMapper instance, AppShared.Mapper, through IMapperDependency.
 */
using Common.Base.Dependencies.Mapper;
using AutoMapper;

namespace LibraryShared.Classes.DependencyClients
{
    public class MapperClient : IMapperDependency
    {
        public IMapper GetMapper()
        {
            return AppShared.Mapper;
        }
    }
}
