/*
 * Product entry listed for an account. It holds its presentations, description and name, flags
 * marking combo or Weber products, and how many products a combo holds.
 */
using Infraestructure.Cemento.DTO.V3;
using System.Collections.Generic;

namespace Infraestructure.DTO
{
    public class AccountProductDTO
    {
        public List<PresentationDTO> presentaciones { get; set; }

        public string descripcion { get; set; }

        public string nombre { get; set; }
        public bool IsCombo { get; set; }
        public bool IsWeber { get; set; }
        public int QuantityProductsCombo { get; set; }
    }
}
