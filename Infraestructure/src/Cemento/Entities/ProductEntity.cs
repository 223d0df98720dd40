/*
 * Stores a product for an account client code in the "Product" table, with combo and Weber flags,
 * a category and a combo product count.
 */
using Common.Enum;
using SQLite;

namespace Infraestructure.Cemento.Entities
{
    [Table("Product")]
    public class ProductEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string AccountClientCode { get; set; }
        public string nombre { get; set; }
        public bool IsCombo { get; set; }
        public bool IsWeber { get; set; }
        public CategoryProductEnum Categoria { get; set; }

        public int QuantityProductsCombo { get; set; }
    }
}
