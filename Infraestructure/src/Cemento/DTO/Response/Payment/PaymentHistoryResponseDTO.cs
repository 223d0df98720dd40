/*
 * Lists a customer's payment history entries with customer code and NIT, as public fields.
 */
using System.Collections.Generic;

namespace Infraestructure.Cemento.DTO.Response.Payment
{
    public class PaymentHistoryResponseDTO
    {
        public string CustomerCode;

        public List<PaymentHistoryDTO> History;

        public string Nit;
    }
}
