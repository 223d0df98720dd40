/*
 * Request model with credentials and a device identifier, plus an explicit empty constructor.
 */
namespace Domain.Cemento
{
    public class UserModelRequestDTO
    {
        public UserModelRequestDTO() { }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string IpadId { get; set; }
    }
}
