/*
 * Link row tying a user id to a role id, with its own Id.
 */
namespace Domain.Cemento
{
    public class RoleByUserModel
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int RoleId { get; set; }
    }
}
