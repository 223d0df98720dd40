using SQLite;

namespace Infraestructure.Welronexo.Entities
{
    /// <summary>
    /// Proyecto welronexo guardado localmente; se reemplaza completo en cada consulta al servicio.
    /// </summary>
    [Table("AccountWelronexo")]
    public class AccountEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string ClientCode { get; set; }

        [Indexed]
        public string ChildCode { get; set; }

        public string WorkName { get; set; }

        public string Nit { get; set; }
    }
}
