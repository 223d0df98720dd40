/*
 * One interlocutor entry returned after an address is created. IdCanDistr and IdSector are ints,
 * so missing values read as 0, while the other identifiers stay strings.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement.CreateAddress
{
    public class AddressCreationListenerDTO
    {
        #region Propiedades Publicas
        public string IdOrgSales {get;set;}
        public int IdCanDistr {get;set;}
        public int IdSector {get;set;}
        public string IdFunctionInterloc {get;set;}
        public string InterlocFunction {get;set;}
        public string CustomerId {get;set;}
        public string Direction { get; set; }
        public string CodPostal { get; set; }
        #endregion Propiedades Publicas
    }
}
