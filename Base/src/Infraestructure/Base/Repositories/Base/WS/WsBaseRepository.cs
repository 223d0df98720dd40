using Common.Base.Dependencies.Handlers;
using Common.Base.Dependencies.Mapper;
using Common.Base.Dependencies.Networking;

namespace Infraestructure.Base.Repositories.Base.WS
{
    /// <summary>
    /// Base of the web service repositories: holds what each call needs to build its API client.
    /// </summary>
    public abstract class WsBaseRepository
    {
        protected INetworkDependency NetworkDependency { get; }
        protected IMapperDependency MapperDependency { get; }
        protected ITlsClientHandler TlsClientHandler { get; }

        protected WsBaseRepository(INetworkDependency networkDependency, IMapperDependency mapperDependency, ITlsClientHandler tlsClientHandler)
        {
            NetworkDependency = networkDependency;
            MapperDependency = mapperDependency;
            TlsClientHandler = tlsClientHandler;
        }
    }
}
