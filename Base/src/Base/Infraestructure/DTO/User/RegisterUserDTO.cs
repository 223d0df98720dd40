/*
 * Gathers the data for registering a new user: contact details, a Nit with a separate VerifyNit
 * value, document number, city id, application identifier, requested roles and terms acceptance.
 * CityId is a non-nullable int, so an absent city deserializes as 0.
 */
using Base.Infraestructure.DTO.Application;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Base.Infraestructure.DTO.User
{
    public class RegisterUserDTO
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Nit { get; set; }
        public string VerifyNit { get; set; }
        public string DocumentNumber { get; set; }
        public int CityId { get; set; }
        public string ApplicationIdentifier { get; set; }
        public List<RoleApplicationDTO> RolesList { get; set; }
        public bool TermsAndConditions { get; set; }
    }
}
