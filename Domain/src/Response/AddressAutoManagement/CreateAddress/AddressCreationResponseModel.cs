/*
 * Address-creation reply with a message, its type and the interlocutors. CustomerId is an int here
 * but a string in each entry.
 */
namespace Domain.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationResponseModel
    {
        public int CustomerId { get; set; }
        public string Replymessage { get; set; }
        public string TypeMessage { get; set; }
        public AddressCreationListenersModel Interlocutores { get; set; }
    }
}
