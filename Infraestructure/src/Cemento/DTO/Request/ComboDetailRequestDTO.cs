/*
 * A request type with no members, so it serializes to an empty object.
 */
using Newtonsoft.Json;

namespace Infraestructure.Cemento.DTO.Request
{
    public class ComboDetailRequestDTO
    {
    }
}
