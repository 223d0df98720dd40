using Infraestructure.Base.Entities;

namespace Infraestructure.Repositories.Data
{
    public interface IApplicationInfoRepository
    {
        ApplicationInfoEntity GetByIdentifier(string applicationIdentifier);
        void Upsert(ApplicationInfoEntity entity);
    }
}
