/*
 * Order summary with a number, a creation date string, a total value and a status that stays null
 * when absent.
 */
namespace Infraestructure.DTO.Response
{
    public class InfoOrderResponseDTO
    {
        public string OrderNumber { get; set; }
        public string DateCreation { get; set; }
        public double ValueTotal { get; set; }
        public int? Status { get; set; }
    }
}
