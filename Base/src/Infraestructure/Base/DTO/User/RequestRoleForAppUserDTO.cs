/*
 * Binds a role-per-application record, with every JSON key fixed by JsonProperty.
 */
using Newtonsoft.Json;
using System;

namespace Infraestructure.Base.DTO.User
{
    // Request para validar si el usuario tiene rol para dicha aplicacion
    public class RequestRoleForAppUserDTO
    {
        [JsonProperty("roleApplicationId")]
        public int RoleApplicationId { get; set; }

        [JsonProperty("applicationId")]
        public string ApplicationId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value is accepted; Json.NET keeps objects and arrays as
        /// JToken values.
        /// </summary>
        [JsonProperty("description")]
        public object Description { get; set; }

        /// <summary>
        /// Non-nullable dates: a missing key leaves DateTime.MinValue, and a JSON null makes
        /// deserialization throw.
        /// </summary>
        [JsonProperty("creationDate")]
        public DateTime CreationDate { get; set; }

        [JsonProperty("modificationDate")]
        public DateTime ModificationDate { get; set; }

        [JsonProperty("siteTitle")]
        public string SiteTitle { get; set; }

        [JsonProperty("general")]
        public bool General { get; set; }
    }
}
