/*
 * One location described by its zip code and name, both as strings.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class LocatiosResponseDTO
    {
        #region Propiedades Publicas
        public string ZipCodeLocation { get; set; }
        public string NameLocation { get; set; }
        #endregion Propiedades Publicas
    }
}
