/*
 * Holds one string property, PassWord, and nothing else.
 */
namespace Infraestructure.Base.DTO.User
{
    public class DeleteUserDTO
    {
        public string PassWord { get; set; }
    }
}
