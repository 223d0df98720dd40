using System.Collections.Generic;
using Common.Enum;

namespace Domain.Cemento.Models
{
    /// <summary>
    /// A catalogue product of an account with its presentations; the lowercase names follow the
    /// service payload.
    /// </summary>
    public class ProductModel
    {
        public int Id { get; set; }

        public string nombre { get; set; }

        public string descripcion { get; set; }

        public List<PresentationModel> presentaciones { get; set; }

        public bool IsCombo { get; set; }

        public bool IsWeber { get; set; }

        public CategoryProductEnum Categoria { get; set; }

        public int QuantityProductsCombo { get; set; }
    }
}
