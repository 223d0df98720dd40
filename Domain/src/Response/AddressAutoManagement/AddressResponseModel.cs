/*
 * Result for one address: its translated and formatted forms, a formatted complement, and whether
 * it was accepted.
 */
namespace Domain.Response.AddressAutoManagement
{
    public class AddressResponseModel
    {
        public string TranslatedAddress { get; set; }
        public string FormatedAddress { get; set; }
        public string FormatedComplement { get; set; }
        public bool Accepted { get; set; }
    }
}
