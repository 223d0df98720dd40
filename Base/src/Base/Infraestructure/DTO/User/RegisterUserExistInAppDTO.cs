/*
 * Carries the data to register an existing user in an application: email, application identifier,
 * password with its confirmation, city id and terms acceptance.
 */
using Base.Infraestructure.DTO.Application;
using Newtonsoft.Json;

namespace Base.Infraestructure.DTO.User
{
    public class RegisterUserExistInAppDTO
    {
        public string Email { get; set; }
        public string ApplicationIdentifier { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public int CityId { get; set; }
        public bool TermsAndConditions { get; set; }
    }
}
