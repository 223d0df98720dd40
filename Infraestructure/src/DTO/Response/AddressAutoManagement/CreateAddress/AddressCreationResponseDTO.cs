/*
 * Outcome of creating an address: a numeric CustomerId, a reply message, a message type, and the
 * nested interlocutor list.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationResponseDTO
    {
        #region Propiedades Publicas
        public int CustomerId { get; set; }
        public string Replymessage { get; set; }
        public string TypeMessage { get; set; }
        public AddressCreationListenersDTO Interlocutores { get; set; }
        #endregion Propiedades Publicas
    }
}
