/*
 * Contract for setting a user ID and sending name–value events.
 */
namespace LibraryShared.Classes.Dependencies
{
    public interface IFirebaseDependency
    {
        void SetUserId(string userId);
        void SendEvent(string paramName, string value);

    }
}
