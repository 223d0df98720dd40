using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Base;

namespace Infraestructure.Base.Repositories.Data
{
    public interface IUserRepository : IBaseCRUDRepository<UserEntity>
    {
        /// <summary>
        /// The signed-in user, or null when none is stored.
        /// </summary>
        UserEntity GetCurrentUser();
    }
}
