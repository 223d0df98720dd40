/*
 * Payment history for one customer code and NIT, held as public fields.
 */
using System.Collections.Generic;

namespace Domain.Cemento.Response.Payment
{
    public class PaymentHistoryResponseModel
    {
        public string CustomerCode;
        public List<PaymentHistoryModel> History;
        public string Nit;

    }
}
