/*
 * One interlocutor entry of an address-creation result. It holds the IdOrgSales, IdCanDistr and
 * IdSector ids, the function fields, a customer id, Direction and a postal code.
 */
namespace Domain.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationListenerModel
    {
        public string IdOrgSales { get; set; }
        public int IdCanDistr { get; set; }
        public int IdSector { get; set; }
        public string IdFunctionInterloc { get; set; }
        public string InterlocFunction { get; set; }
        public string CustomerId { get; set; }
        public string Direction { get; set; }
        public string CodPostal { get; set; }
    }
}
