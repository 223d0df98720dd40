/*
 * Carries one delivery date option with its plant, material group and error details.
 */
namespace Domain.Cemento.Models
{
    public class DeliveryDateModel
    {
        public DeliveryDateModel()
        {
        }

        public int Id { get; set; }
        public string Citytype { get; set; }
        /// <summary>
        /// OrderCoordinator.UpdateDeliveryDate converts this long with DateHelper's millisecond
        /// conversion.
        /// </summary>
        public long DeliveryDate { get; set; }
        public long DeliveryDateInitial { get; set; }
        public long? ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string PlantCode { get; set; }
        public string GrupoMaterial3 { get; set; }
        public string IdGrupoMaterial3 { get; set; }
    }
}
