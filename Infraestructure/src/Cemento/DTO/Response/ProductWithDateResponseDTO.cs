/*
 * Returns a delivery date, plant and city type for one product, all as strings; IdInView is a
 * string here although the date request sends an int.
 */
namespace Infraestructure.Cemento.DTO.Response
{
    public class ProductWithDateResponseDTO
    {
        public string DeliveryDate { get; set; }

        public string PlantCode { get; set; }

        public string CityType { get; set; }

        public string IdInView { get; set; }

        public string TypeOfProduct { get; set; }

        public string GrupoMaterial3 { get; set; }

        public string IdGrupoMaterial3 { get; set; }
    }
}
