/*
 * One zone described by a code, a description and a name, all strings.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class ZoneResponseDTO
    {
        #region Propiedades Publicas
        public string CodeZona { get; set; }
        public string DescriptionZone { get; set; }
        public string NameZone { get; set; }
        #endregion Propiedades Publicas
    }
}
