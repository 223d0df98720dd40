namespace Domain.Cemento.Request
{
    public class PasswordRecoveryRequestModel
    {
        public PasswordRecoveryRequestModel()
        {
        }
        //This is the user email
        public string Email { get; set; }
        //This is the application in which will be generated the new password for the account
        //The other application will check this to know if the account is allowed to hace a new password
        public string ApplicationIdentifier { get; set; }
    }
}
