/*
 * Carries the combo identifier used to request a combo's products.
 */
namespace Infraestructure.Cemento.DTO.Request
{
    public class ComboProductsRequestDTO
    {
        public string ArsoComboId { get; set; }
    }
}
