/*
 * Stores a city in the local SQLite table City. Id is the local auto-increment key and is separate
 * from CityId. Coordinates are stored as strings and LongLastSync as a long.
 */
using SQLite;

namespace Base.Infraestructure.Entities
{
    [Table("City")]
    public class CityEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int CityId { get; set; }
        public string Name { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string NameState { get; set; }
        public string StateId { get; set; }
        public string CodDane { get; set; }
        public long LongLastSync { get; set; }
    }
}
