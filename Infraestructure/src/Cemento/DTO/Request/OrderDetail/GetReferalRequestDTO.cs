namespace Infraestructure.Cemento.DTO.Request.OrderDetail
{
    /// <summary>
    /// Class Get Referal
    /// </summary>
    public class GetReferalRequestDTO
    {

        /// <summary>
        /// Gets or sets the Document Number
        /// </summary>
        [Newtonsoft.Json.JsonProperty("numberDocument")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Gets or sets the Kind of Document
        /// </summary>
        [Newtonsoft.Json.JsonProperty("standarKindDocument")]
        public string KindOfDocument { get; set; }
    }
}
