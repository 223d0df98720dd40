/*
 * Contract exposing one operation, ActivateContingency, with no parameters and no result.
 */
namespace LibraryShared.Classes.Dependencies
{
    public interface ICementoDependency
    {
        void ActivateContingency();
    }
}
