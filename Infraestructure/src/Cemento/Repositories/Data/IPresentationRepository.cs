using System.Collections.Generic;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IPresentationRepository : IBaseCRUDRepository<PresentationEntity>
    {
        PresentationEntity GetByCode(string code);
        List<PresentationEntity> GetPresentationsByProductId(int productId);
    }
}
