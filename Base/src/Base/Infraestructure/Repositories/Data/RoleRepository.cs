/*
 * Reads and upserts role rows in the local SQLite store through the base CRUD repository's Table
 * and DataContext. Rows are matched either by application id (compared without regard to case),
 * section id and Nit, or by RoleId and Nit. UpsertList merges each incoming role under its own
 * Nit. UpsertListFromAppInfo applies each role to every Nit already stored and inserts the missing
 * ones disabled. Several of the lookups run under the shared BaseDataRepository.Locker.
 */
using Common.Base.Dependencies.SQL;
using Constants.Base;
using Infraestructure.Base.Entities;
using Infraestructure.Base.Repositories.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Base.Infraestructure.Repositories.Data
{
    public class RoleRepository : BaseCRUDRepository<RoleEntity>, IRoleRepository
    {
        public RoleRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection)
        {
        }


        /// <summary>
        /// Metodo que busca un rol por SectionIde ApplicationId y Nit
        /// SectionID puede existir repetido en rol, por ello siempre se debe añadir ApplicatonId y Nit
        /// </summary>
        public RoleEntity GetBySectionIdAndApplicationIdAndNit(int? sectionId, string applicationId, string Nit)
        {
            RoleEntity role = null;
            lock (BaseDataRepository.Locker)
            {
                // Lowercasing once here lets the query compare against each row's lowercased
                // ApplicationId. A null applicationId stays null instead of throwing.
                applicationId = applicationId?.ToLower();
                role = Table.FirstOrDefault(r => r.ApplicationId.ToLower() == applicationId && r.SectionId == sectionId && r.Nit == Nit);
            }
            return role;
        }
        public RoleEntity GetEnableBySectionIdAndApplicationIdAndNit(int sectionId, string applicationId, string Nit)
        {
            RoleEntity role = null;
            lock (BaseDataRepository.Locker)
            {
                applicationId = applicationId?.ToLower();
                // Same match as above, but only rows with Enable set qualify, so a disabled row is
                // never returned.
                role = Table.FirstOrDefault(r => r.Enable && r.ApplicationId.ToLower() == applicationId && r.SectionId == sectionId && r.Nit == Nit);
            }
            return role;
        }
        /// <summary>
        /// Busc una aplicacion por una nit y la idetifica dela aplicacion
        /// </summary>
        public RoleEntity GetEnableByApplicationIdAndNit(string applicationId, string nit)
        {
            // Matches the application id without regard to case through ToUpper and returns the
            // first enabled role for the Nit, whatever its section.
            return Table.FirstOrDefault(t => t.Enable && t.ApplicationId.ToUpper() == applicationId.ToUpper() && t.Nit == nit);
        }
        /// <summary>
        /// Busca los roles de una aplicacion
        /// </summary>
        public List<RoleEntity> GetRolesForAplication(string applicationId)
        {
            // Returns every role of the application across all Nits, enabled or not, or an empty
            // list if there are none.
            return Table.Where(t => t.ApplicationId.ToUpper() == applicationId.ToUpper()).ToList();
        }

        public void UpsertList(List<RoleEntity> rolesEntity)
        {
            foreach (var role in rolesEntity)
            {
                // A null SectionId is looked up against stored rows whose SectionId is null.
                var roleEntity = GetBySectionIdAndApplicationIdAndNit(role.SectionId, role.ApplicationId, role.Nit);
                // An existing row is overwritten field by field and keeps its key. Otherwise the
                // incoming role is inserted as given.
                if (roleEntity != null)
                {
                    roleEntity.Name = role.Name;
                    roleEntity.SectionId = role.SectionId;
                    roleEntity.Enable = role.Enable;
                    roleEntity.General = role.General;
                    roleEntity.Order = role.Order;
                    roleEntity.ApplicationId = role.ApplicationId;
                    roleEntity.Nit = role.Nit;
                    // A null CompanyName in the input keeps the stored name instead of clearing
                    // it.
                    roleEntity.CompanyName = role.CompanyName ?? roleEntity.CompanyName;
                    Update(roleEntity);
                }
                else
                {
                    Insert(role);
                }
            }
        }

        public void UpsertListFromAppInfo(List<RoleEntity> rolesEntity)
        {
            // The Nits come only from rows already stored, so when the table is empty nothing is
            // inserted or updated.
            var nits = Table.Select(x => x.Nit).Distinct();
            foreach (string nit in nits)
            {
                foreach (var role in rolesEntity)
                {
                    // Matching here is by RoleId and Nit, not by section. For example, three
                    // stored Nits and two roles give six lookups.
                    var roleEntity = GetByIdAndNit(role.RoleId, nit);
                    if (roleEntity != null)
                    {
                        // Enable, Nit and CompanyName are left as stored, so a refresh keeps each
                        // Nit's enablement.
                        roleEntity.Name = role.Name;
                        roleEntity.SectionId = role.SectionId;
                        roleEntity.RoleId = role.RoleId;
                        roleEntity.General = role.General;
                        roleEntity.Order = role.Order;
                        roleEntity.ApplicationId = role.ApplicationId;
                        Update(roleEntity);
                    }
                    else
                    {
                        // A role missing for this Nit is added disabled under that Nit.
                        role.Enable = false;
                        role.Nit = nit;
                        Insert(role);
                    }
                }
            }
        }
        public RoleEntity GetByIdAndNit(int RoleId, string Nit)
        {
            RoleEntity response = null;
            lock (BaseDataRepository.Locker)
            {
                String sqlString = String.Empty;
                // The values are bound positionally to the two ? placeholders rather than spliced
                // into the SQL text.
                sqlString = String.Format("SELECT * FROM RoleEntity WHERE RoleId = ? AND Nit = ?");

                // RoleId is passed as its decimal string, so 42 becomes "42", and a null Nit is
                // sent as an empty string.
                string idApp = string.Format("{0}", RoleId);
                response = DataContext.Query<RoleEntity>(sqlString, idApp, Nit ?? string.Empty).FirstOrDefault();
            }
            return response;
        }

    }
}
