using System.Collections.Generic;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Base;

namespace Base.Infraestructure.Repositories.Data
{
    public interface IRoleRepository : IBaseCRUDRepository<RoleEntity>
    {
        RoleEntity GetBySectionIdAndApplicationIdAndNit(int? sectionId, string applicationId, string Nit);
        RoleEntity GetEnableBySectionIdAndApplicationIdAndNit(int sectionId, string applicationId, string Nit);
        RoleEntity GetEnableByApplicationIdAndNit(string applicationId, string nit);
        List<RoleEntity> GetRolesForAplication(string applicationId);
        void UpsertList(List<RoleEntity> rolesEntity);
        void UpsertListFromAppInfo(List<RoleEntity> rolesEntity);
        RoleEntity GetByIdAndNit(int RoleId, string Nit);
    }
}
