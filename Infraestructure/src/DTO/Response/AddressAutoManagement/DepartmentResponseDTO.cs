/*
 * One department as a numeric id and a name. The id reads as 0 when it is missing.
 */
namespace Infraestructure.DTO.Response.AddressAutoManagement
{
    public class DepartmentResponseDTO
    {
        #region Propiedades Publicas
        public int IdDepartement { get; set; }
        public string NameDepartement { get; set; }
        #endregion Propiedades Publicas
    }
}
