/*
 * Contract that returns a storage folder path as a string.
 */
namespace LibraryShared.Classes.Dependencies
{
    public interface IFileService
    {
        string GetStorageFolderPath();
    }
}
