/*
 * Response model of four text fields; the date and the amounts such as Balance stay unparsed
 * strings.
 */
namespace Domain.Cemento
{
    public class ConsultAdvanceResponseModel
    {
        public string DateAdvance { get; set; }

        public string DocumentNumber { get; set; }

        public string AdvancePaymen { get; set; }

        public string Balance { get; set; }
    }
}
