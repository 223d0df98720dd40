/*
 * Holds an email and an application identifier for a password recovery request.
 */
namespace Base.Infraestructure.DTO.User
{
    public class PasswordRecoveryDTO
    {
        public string Email { get; set; }
        public string ApplicationIdentifier { get; set; }
    }
}
