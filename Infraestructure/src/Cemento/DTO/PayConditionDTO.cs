/*
 * Pairs a payment condition code with its text; both default to empty.
 */
namespace Infraestructure.Cemento.DTO
{
    public class PayConditionDTO
    {
        public string ConditionCode { get; set; } = string.Empty;
        public string Condition { get; set; } = string.Empty;
    }
}
