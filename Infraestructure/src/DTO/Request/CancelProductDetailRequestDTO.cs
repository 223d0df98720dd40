/*
 * Describes one order line in a cancellation, identified by product code and position, with its
 * own reason, a delivery date as text, and a flag marking whether it is cancelled.
 */
namespace Infraestructure.DTO.Request
{
    public class CancelProductDetailRequestDTO
    {
        #region Propiedades Publicas
        public string CodeProduct { get; set; }
        public int Position { get; set; }
        public string ReasonReject { get; set; }
        public string DeliveryDate { get; set; }
        public string ProductHash { get; set; }
        /// <summary>
        /// Permite identificar si el registro sera cancelado
        /// </summary>
        public bool IsCancel { get; set; }
        #endregion Propiedades Publicas
    }
}
