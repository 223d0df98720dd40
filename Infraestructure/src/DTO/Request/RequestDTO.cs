/*
 * An empty type with only an explicit parameterless constructor and no members.
 */
namespace Infraestructure.DTO.Request
{
    public class RequestDTO
    {
        public RequestDTO()
        {
        }
    }
}
