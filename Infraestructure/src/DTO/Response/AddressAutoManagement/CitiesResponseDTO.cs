/*
 * Describes one city by zip code, short name and full name, all as strings.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class CitiesResponseDTO
    {
        #region Propiedades Publicas
        public string ZipCode { get; set; }
        public string ShortNameCities { get; set; }
        public string NameCities { get; set; }
        #endregion Propiedades Publicas
    }
}
