/*
 * Carries one delivery-date result, with plant, city type and optional error code and message.
 */
namespace Infraestructure.Cemento.DTO
{
	public class DeliveryDateDTO
	{
		public DeliveryDateDTO()
		{
		}

		public string Citytype { get; set; }
		public long DeliveryDate { get; set; }
		public long? ErrorCode { get; set; }
		public string ErrorMessage { get; set; }
		public string PlantCode { get; set; }
	}
}
