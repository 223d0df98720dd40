/*
 * Wraps the list of interlocutor entries so that it nests under Interlocutores in the creation
 * response.
 */
using System.Collections.Generic;

namespace Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationListenersDTO
    {
        #region Propiedades Publicas
        public List<AddressCreationListenerDTO> Interlocutor { get; set; }
        #endregion Propiedades Publicas
    }
}
