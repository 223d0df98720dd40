/*
 * Keeps the user's profile as the first row of the UserProfile table. GetCurrentUserProfile reads
 * that row under BaseDataRepository.Locker, and UpsertUserProfile uses the result to decide
 * whether to overwrite that row or insert the given entity.
 */
using Base.Infraestructure.Entities;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using System.Linq;

namespace Base.Infraestructure.Repositories.Data
{
    public class UserProfileRepository : BaseCRUDRepository<UserProfileEntity>, IUserProfileRepository
    {


        public UserProfileRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }

        public UserProfileEntity GetCurrentUserProfile()
        {
            UserProfileEntity profile = null;
            lock (BaseDataRepository.Locker)
            {
                // Returns null when the table is empty. If there are several rows, whichever the
                // store yields first is returned.
                profile = Table.FirstOrDefault();
            }

            return profile;
        }

        public void UpsertUserProfile(UserProfileEntity userEntity)
        {
            var profile = GetCurrentUserProfile();
            if (profile != null)
            {
                // Every profile field is copied onto the stored row, which keeps its Id, so
                // repeated saves do not grow the table.
                profile.ValidateState = userEntity.ValidateState;
                profile.HasWelronexo = userEntity.HasWelronexo;
                profile.HasCemento = userEntity.HasCemento;
                profile.HasFacturacion = userEntity.HasFacturacion;
                profile.HasOldAppSac = userEntity.HasOldAppSac;
                profile.HasLogLoginCementoApp = userEntity.HasLogLoginCementoApp;
                profile.HasLogLoginWelronexoApp = userEntity.HasLogLoginWelronexoApp;
                profile.BusinessType = userEntity.BusinessType;
                profile.NameOfUser = userEntity.NameOfUser;
                profile.CompanyName = userEntity.CompanyName;
                Update(profile);
            }
            else
            {
                // On the first save the given entity is inserted and receives its auto-increment
                // Id.
                Insert(userEntity);
            }
        }
    }
}
