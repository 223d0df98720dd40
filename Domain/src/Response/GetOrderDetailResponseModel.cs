/*
 * Groups an order's header, its detail lines and a flag marking it as the main order.
 */
using System.Collections.Generic;

namespace Domain.Response
{
    public class GetOrderDetailResponseModel
    {
        public HeaderOrderDetailModel Header { get; set; }
        public List<OrderDetailModel> Details { get; set; }
        public bool IsMainOrder { get; set; }
    }
}
