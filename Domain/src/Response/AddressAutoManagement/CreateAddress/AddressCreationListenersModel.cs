/*
 * Wraps the list of AddressCreationListenerModel entries under the name Interlocutor.
 */
using System.Collections.Generic;

namespace Domain.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationListenersModel
    {
        public List<AddressCreationListenerModel> Interlocutor { get; set; }
    }
}
