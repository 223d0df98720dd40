/*
 * Empty request type: it declares only a parameterless constructor and no properties.
 */
namespace Domain.Cemento.Request
{
    public class ComboDetailRequestModel
    {
        public ComboDetailRequestModel()
        {
        }
    }
}
