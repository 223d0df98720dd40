/*
 * Carries a user's profile over JSON with camelCase keys: an email validation state,
 * per-application access and login-log booleans (Welronexo, Cemento, Facturacion, OldAppSac), a
 * business type and display names. Its properties match UserProfileEntity one for one, apart from
 * that entity's Id.
 */
using Common.Base.Enum;
using Newtonsoft.Json;

namespace Base.Infraestructure.DTO.User
{
    public class UserProfileDTO
    {
        [JsonProperty("validateState")]
        public ValidateEmailEstateEnum ValidateState { get; set; }
        [JsonProperty("hasWelronexo")]
        public bool HasWelronexo { get; set; }
        [JsonProperty("hasCemento")]
        public bool HasCemento { get; set; }
        [JsonProperty("hasFacturacion")]
        public bool HasFacturacion { get; set; }
        [JsonProperty("hasOldAppSac")]
        public bool HasOldAppSac { get; set; }
        [JsonProperty("hasLogLoginCementoApp")]
        public bool HasLogLoginCementoApp { get; set; }
        [JsonProperty("hasLogLoginWelronexoApp")]
        public bool HasLogLoginWelronexoApp { get; set; }
        [JsonProperty("businessType")]
        public TipoNegocioEnum BusinessType { get; set; }
        [JsonProperty("nameOfUser")]
        public string NameOfUser { get; set; }
        [JsonProperty("companyName")]
        public string CompanyName { get; set; }
    }
}
