using Base.Infraestructure.Entities;
using Infraestructure.Base.Repositories.Base;

namespace Base.Infraestructure.Repositories.Data
{
    public interface IUserProfileRepository : IBaseCRUDRepository<UserProfileEntity>
    {
        UserProfileEntity GetCurrentUserProfile();
        void UpsertUserProfile(UserProfileEntity userEntity);
    }
}
