/*
 * A department with a numeric id and a name.
 */
namespace Domain.Response.AddressAutoManagement
{
    public class DepartmentResponseModel
    {
        public int IdDepartement { get; set; }
        public string NameDepartement { get; set; }
    }
}
