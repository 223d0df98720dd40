namespace Domain.Base.Models
{
    /// <summary>
    /// The signed-in portal user.
    /// </summary>
    public class UserModel
    {
        public string UserId { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }

        public string LastName { get; set; }

        public string Nit { get; set; }
    }
}
