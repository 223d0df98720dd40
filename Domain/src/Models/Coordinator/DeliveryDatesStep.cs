/*
 * Stores the delivery product list passed to its constructor in a private field.
 */
using Domain.Cemento.Models;
using System.Collections.Generic;

namespace Domain.Models.Coordinator
{
    public class DeliveryDatesStep
    {
        private List<DeliveryProductModel> _productList;

        public DeliveryDatesStep(List<DeliveryProductModel> productList)
        {
            _productList = productList;
        }
    }
}
