/*
 * Describes a user as exchanged in JSON, mapping each property to a camelCase key. CityId and
 * UpdateDate are nullable, so a missing city or date stays null rather than becoming 0 or
 * DateTime.MinValue. Roles come in two lists, RolesList and RolesListMultiNit, both of
 * role-application entries, and the profile flags are nested in UserProfile.
 */
using Base.Infraestructure.DTO.Application;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.User
{
    public class UserDTO
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
        [JsonProperty("nit")]
        public string Nit { get; set; }
        [JsonProperty("documentNumber")]
        public string DocumentNumber { get; set; }
        [JsonProperty("cityId")]
        public int? CityId { get; set; }
        [JsonProperty("zone")]
        public string Zone { get; set; }
        [JsonProperty("cityName")]
        public string CityName { get; set; }
        [JsonProperty("rolesList")]
        public List<RoleApplicationDTO> RolesList { get; set; }
        [JsonProperty("rolesListMultiNit")]
        public List<RoleApplicationDTO> RolesListMultiNit { get; set; }
        [JsonProperty("userProfile")]
        public UserProfileDTO UserProfile { get; set; }
        [JsonProperty("updateDate")]
        public DateTime? UpdateDate { get; set; }
    }
}
