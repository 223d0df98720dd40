/*
 * Describes one advance payment: date, document number, amount and balance, all as strings.
 */
namespace Infraestructure.Cemento.DTO.Response.Financial
{
    public class ConsultAdvanceResponseDTO
    {
        public string DateAdvance { get; set; }

        public string DocumentNumber { get; set; }

        public string AdvancePaymen { get; set; }

        public string Balance { get; set; }
    }
}
