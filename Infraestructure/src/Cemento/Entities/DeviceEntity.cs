/*
 * Keeps a device identifier under an auto-incremented key.
 */
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    public class DeviceEntity
    {

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string UDID { get; set; }
    }
}
