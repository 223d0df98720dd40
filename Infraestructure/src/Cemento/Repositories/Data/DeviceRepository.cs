/*
 * Keeps one device record holding a generated UDID, creating its table on construction and
 * inserting the record the first time the current device is asked for.
 */
using System;
using System.Linq;
using Common.Base.Dependencies.SQL;
using Infraestructure.Base.Repositories.Base;
using Infraestructure.Cemento.Entities;
using SQLite;

namespace Infraestructure.Cemento.Repositories.Data
{
    public class DeviceRepository : BaseCRUDRepository<DeviceEntity>, IDeviceRepository
    {
        public DeviceRepository(ISQLiteConnectionDependency sqliteConnection) : base(sqliteConnection) 
        {
            // The table must exist before GetCurrentDevice reads it, which matters on a fresh
            // database.
            DataContext.CreateTable<DeviceEntity>();
        }

        #region Consultas publicas

        public DeviceEntity GetCurrentDevice()
        {
            // Takes the first stored row; with none, a new GUID string becomes the UDID and is
            // inserted, so later calls return that same value.
            var entity = GetAll().FirstOrDefault();
            if(entity == null)
            {
                entity = new DeviceEntity()
                {
                    UDID = Guid.NewGuid().ToString()
                };
                Insert(entity);
            }

            return entity;
        }


        #endregion
    }
}
