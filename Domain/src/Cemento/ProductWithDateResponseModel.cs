/*
 * Response model of seven strings; IdInView is text here, while the price response holds an int
 * IdInView.
 */
namespace Domain.Cemento
{
    public class ProductWithDateResponseModel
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
