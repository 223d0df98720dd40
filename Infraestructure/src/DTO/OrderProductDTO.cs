/*
 * Empty order product type with only a parameterless constructor and no properties.
 */
namespace Infraestructure.DTO
{
    public class OrderProductDTO
    {
        public OrderProductDTO()
        {

        }
    }
}
