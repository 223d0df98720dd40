/*
 * Contract of three void operations without parameters: GoToMain, BackToHome and Logout.
 */
namespace LibraryShared.Classes.Dependencies
{
    public interface ITordeRaDependency
    {
        void GoToMain();
        void BackToHome();
        void Logout();
    }
}
