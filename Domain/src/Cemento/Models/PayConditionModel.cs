/*
 * Both properties start as empty strings rather than null.
 */
namespace Domain.Cemento.Models
{
    public class PayConditionModel
    {
        public string ConditionCode { get; set; } = string.Empty;
        public string Condition { get; set; } = string.Empty;
    }
}
