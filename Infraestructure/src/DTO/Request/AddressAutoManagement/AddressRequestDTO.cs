/*
 * Carries a list of address strings as the body of an address request.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Request.AddressAutoManagement
{
    public class AddressRequestDTO
    {
        #region Propiedades Publicas
        public List<string> Addresses { get; set; }
        #endregion Propiedades Publicas
    }
}
