/*
 * Registration request with credentials, a confirmation password, a numeric city id and a boolean
 * terms flag; nothing here compares the two passwords.
 */
namespace Domain.Cemento
{
    public class RegisterUserExistInAppRequestModel
    {
        public string UserName { get; set; }

        public string ApplicationIdentifier { get; set; }

        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        public int CityId { get; set; }

        public bool TermsAndConditions { get; set; }
    }
}
