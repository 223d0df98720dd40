/*
 * Carries the account NIT as a public field, not a property.
 */
namespace Infraestructure.Cemento.DTO.Request.Payment
{
    public class PaymentHistoryRequestDTO
    {
        public string AccountNIT;
    }
}
