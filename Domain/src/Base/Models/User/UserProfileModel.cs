namespace Domain.Base.Models.User
{
    /// <summary>
    /// Profile of the signed-in user as stored on this device.
    /// </summary>
    public class UserProfileModel
    {
        public string NameOfUser { get; set; }

        public string CompanyName { get; set; }
    }
}
