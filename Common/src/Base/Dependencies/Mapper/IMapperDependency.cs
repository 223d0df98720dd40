using AutoMapper;

namespace Common.Base.Dependencies.Mapper
{
    /// <summary>
    /// Gives the mapper configured with the application's profiles.
    /// </summary>
    public interface IMapperDependency
    {
        IMapper GetMapper();
    }
}
