/*
 * Result for one address: the translated and formatted address and complement, and an Accepted
 * flag that defaults to false.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class AddressResponseDTO
    {
        #region Propiedades Publicas
        public string TranslatedAddress { get; set; }
        public string FormatedAddress { get; set; }
        public string FormatedComplement { get; set; }
        public bool Accepted { get; set; }
        #endregion Propiedades Publicas
    }
}
