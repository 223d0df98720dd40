/*
 * Returns a description and its list of presentations, using lowercase property names as JSON
 * keys.
 */
using Infraestructure.DTO;
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Response
{
    public class AccountProductsResponseDTO
    {
        public string descripcion { get; set; }

        public List<AccountProductDTO> presentaciones { get; set; }
    }
}
